/*
 * Draws the parts of a sub-window: an eight-axis radar graph, a twelve-month store income bar
 * chart, and a store income and spending report. It also fills the clerk lists that those windows
 * read. SetClerkWindowData rebuilds ary1 from one clerk picked by type_ and page2_.
 * SetClerkJobOfferList groups clerks into clerk_r and appends up to three random picks to ary2.
 * The draw methods only read p_data and apdat_, except that the income graph first calls
 * p_data.SetStoreIncomeGraph to refresh the figures it plots.
 */
namespace form
{
using System ;
using kairo.unity.ui ;
using Graphics = kairo.unity.ui.Graphics ;
using FORM = MyFormBase ;

using game ;
using main ;
using kairo.unity ;


public partial class SubForm : MyFormBase	
{
	/// <summary>
	/// Draws a radar graph around MENUGRAPH_POINTPOS[8], which every spoke starts from, with
	/// MENUGRAPH_POINTPOS[0..7] as the spoke ends. Each vertex of the value polygon comes from
	/// frame through RateConvert, using param1[i], param2[i] and the range 0..25. param1 and param2
	/// must each hold at least eight entries.
	/// </summary>
	public void DrawGraph_menuElement( Graphics g, int ox, int oy, int[] param1, int [] param2, int frame )
	{
		int x, y, x2, y2 ;
		
		int pixs = 1 ;
		
		g.SetColor( Graphics.GetColorOfRGB( 214,214,214 ) ) ;
		// Spokes run from point 8 to each of points 0..7 in light grey.
		for( int i=0; i<8; i++ )
		{
			x =  ox+MENUGRAPH_POINTPOS[8][0] ;
			y =  oy+MENUGRAPH_POINTPOS[8][1] ;
			x2 = ox+MENUGRAPH_POINTPOS[i][0] ;
			y2 = oy+MENUGRAPH_POINTPOS[i][1] ;
			g.DrawLine( x, y, x2, y2, pixs ) ;
		}

		g.SetColor( Graphics.GetColorOfRGB( 160,160,160 ) ) ;
		for( int i=0; i<8; i++ )
		{
			x =  ox+MENUGRAPH_POINTPOS[i  ][0] ;
			y =  oy+MENUGRAPH_POINTPOS[i  ][1] ;
			// The modulo wraps the last edge back to point 0, so point 7 joins point 0 and the
			// outline closes.
			x2 = ox+MENUGRAPH_POINTPOS[(i+1)%8][0] ;
			y2 = oy+MENUGRAPH_POINTPOS[(i+1)%8][1] ;
			g.DrawLine( x, y, x2, y2, pixs ) ;
		}

		for( int i=0; i<8; i++ )
		{
			x = ox+MENUGRAPH_RECTPOS[i][0] ;
			y = oy+MENUGRAPH_RECTPOS[i][1] ;
			// Draws one label for each axis at MENUGRAPH_RECTPOS[i], with DrawSeb frame i+8, so
			// axis 0 uses frame 8 and axis 7 uses frame 15.
			apdat_.DrawSeb( g, x,y, apdat_.resCom_.seb[57], apdat_.resCom_.img[82], i+8 ) ;
		}
		
		{
			int pos0_x, pos0_y, pos1_x, pos1_y ;
			int rest ;
			
			for( int i=0; i<8; i++ )
			{
				// The first RateConvert turns frame into rest for axis i. The second and third
				// pass rest with the range 0..100 and the point-8 and point-i coordinates, which
				// places the vertex along spoke i.
				rest = game.GameUtil.RateConvert( frame,     0,25, param1[  i], param2[  i],true ) ;
				pos0_x = ox + game.GameUtil.RateConvert( rest,     0,100, MENUGRAPH_POINTPOS[8][0], MENUGRAPH_POINTPOS[  i][0],true ) ;
				pos0_y = oy + game.GameUtil.RateConvert( rest,     0,100, MENUGRAPH_POINTPOS[8][1], MENUGRAPH_POINTPOS[  i][1],true ) ;

				// The same steps are repeated for axis (i+1)%8, giving the far end of this polygon
				// edge.
				rest = game.GameUtil.RateConvert( frame,     0,25, param1[(i+1)%8],param2[(i+1)%8],true ) ;
				pos1_x = ox + game.GameUtil.RateConvert( rest,     0,100, MENUGRAPH_POINTPOS[8][0], MENUGRAPH_POINTPOS[(i+1)%8][0],true ) ;
				pos1_y = oy + game.GameUtil.RateConvert( rest,     0,100, MENUGRAPH_POINTPOS[8][1], MENUGRAPH_POINTPOS[(i+1)%8][1],true ) ;

				// Each edge is drawn five times. The offsets add up: j=4 adds MENUGRAPH_OFF[3],
				// then j=3 adds OFF[2], and so on down to j=1. j=0 adds nothing, so the last
				// stroke falls on the j=1 position. If every offset were (1,0), the strokes would
				// sit at +1, +2, +3, +4 and +4.
				for( int j=4; j>=0; j-- )
				{
					if( j>0 )
					{
						pos0_x += MENUGRAPH_OFF[j-1][0] ;
						pos0_y += MENUGRAPH_OFF[j-1][1] ;
						pos1_x += MENUGRAPH_OFF[j-1][0] ;
						pos1_y += MENUGRAPH_OFF[j-1][1] ;
					}
					
					if( j==0 )
					{
						// The final stroke is dark red and is drawn after the four light ones, so
						// it covers the j=1 stroke at the same place.
						g.SetColor( Graphics.GetColorOfRGB( 199,000,38 ) ) ;
					}
					else
					{
						g.SetColor( Graphics.GetColorOfRGB( 255,128,100 ) ) ;
					}
					g.DrawLine( pos0_x, pos0_y, pos1_x, pos1_y, pixs ) ;
				}
			}
		}
	}

	/// <summary>
	/// Rebuilds ary1 as {job index, level} pairs for one clerk. For example, job_lv_ {0,3,1} gives
	/// {1,3} and {2,1}. The clerk comes from ary2, apdat_.clerkData_ or p_data.clerks_stock,
	/// depending on type_.
	/// </summary>
	void SetClerkWindowData( int type_ )
	{
		// ary1 is replaced before any early return, so every exit leaves ary1 non-null, and the
		// early exits leave it empty.
		ary1 = new java.util.Vector() ;
		
		data.ClerkData cd = null ;
		
		if( type_==TYPE_CLERK_INFO || type_==TYPE_CLERK_INFO_FROM_MAIN || type_==TYPE_CLERK_INFO_FROM_ALL )
		{
			if( type_==TYPE_CLERK_INFO )
			{
				// For the two other info types, the clerk comes from clerkData_index instead of
				// the ary2 page.
				cd	= ( data.ClerkData )ary2.ElementAt( page2_ ) ;
			}
			else
			{
				cd	= apdat_.clerkData_[clerkData_index] ;
			}
		}
		else if( type_==TYPE_CLERK_SELECT )
		{
			// If no clerk is in stock, the form pops itself and runs event 45 instead of showing
			// an empty selection.
			if( p_data.clerks_stock.Size() == 0 )
			{
				formMan_.Pop() ;
				
				apdat_.ExecEvent( 45, null, null ) ;
				return ;
			}
			// clerks_stock holds boxed clerk ids, so page2_ indexes the stock and the id then
			// indexes clerkData_.
			int id_ = ( ( java.lang.JInteger )p_data.clerks_stock.ElementAt( page2_ ) ).IntValue() ;
			cd	= apdat_.clerkData_[id_] ;
		}
		else if( type_==TYPE_CLERK_JOBOFFER )
		{
			cd	= ( data.ClerkData )ary2.ElementAt( page2_ ) ;
		}
		// Any type_ not matched above leaves cd null, and ary1 stays empty.
		if( cd==null )
		{
			return ;
		}
		
		for( int i=0; i<cd.job_lv_.Length; i++ )
		{
			// Jobs with level 0 or below are left out of the list.
			if( cd.job_lv_[i]<=0 )
			{
				continue ;
			}
			
			ary1.AddElement( new int[]{ i, cd.job_lv_[i] } ) ;
		}
	}

	/// <summary>
	/// Sorts clerks into clerk_r groups by flag bits, then makes three weighted random draws from
	/// those groups. Each draw appends to ary2 one clerk that is not already in ary2.
	/// </summary>
	public void SetClerkJobOfferList()
	{
		// Each group vector is created on first use and emptied on later calls, so the groups only
		// reflect the current clerk data.
		for( int i=0; i<clerk_r.Length; i++ )
		{
			if( clerk_r[i]==null )
			{
				clerk_r[i] = new java.util.Vector() ;
			}
			if( clerk_r[i].Size()>0 )
			{
				clerk_r[i].RemoveAllElements() ;
			}
		}
		
		for( int i=0; i<apdat_.clerkData_.Length; i++ )
		{
			// Clerks whose state_ is 1 are not offered.
			if( apdat_.clerkData_[i].state_== 1 )
			{
				continue ;
			}
			for( int j=0; j<clerk_r.Length; j++ )
			{
				// A clerk joins the group for the lowest bit 2+j set in flag_. For example, a
				// flag_ with bits 3 and 4 set puts the clerk only in group 1. A clerk with none of
				// these bits set joins no group.
				if( kairo.unity.util.BitUtil.Check( apdat_.clerkData_[i].flag_, 1<<(2+j) ) )
				{
					clerk_r[j].AddElement( apdat_.clerkData_[i] ) ;
					break ;
				}
			}
		}
		
		// These are cumulative thresholds for a draw from GameUtil.Random(100). The first bound
		// above the draw sets level, so a draw of 70 gives level 1 and 97 gives level 3. Because
		// rnd is below 100, level never runs past the end of range.
		int [] range = new int[]{ 60, 85, 95, 99, 100 } ;
		
		for( int i=0; i<3; i++ )
		{
			int rnd = GameUtil.Random( range[range.Length-1] ) ;
			int level = 0;
			for( level=0; level<range.Length; level++ )
			{
				if( rnd<range[level] )
				{
					break ;
				}
			}
			
			for( int j=0; j<clerk_r.Length; j++ )
			{
				// The search starts at group level and wraps around with the modulo, so a level
				// above the group count still lands on a valid group. Empty groups move the search
				// to the next one.
				int idx = ( j+level ) % clerk_r.Length ;
				if( clerk_r[idx].Size()==0 )
				{
					continue ;
				}
				data.ClerkData cd = ( data.ClerkData )clerk_r[idx].ElementAt( GameUtil.Random( clerk_r[idx].Size() ) ) ;
				
				// When the random pick is already in ary2, the search moves on to the next group
				// and does not draw again from this one. So a draw can add nothing if every group
				// is empty or every pick is a duplicate.
				if( ary2.IndexOf( cd ) != -1 )
				{
					continue ;
				}
				
				ary2.AddElement( cd ) ;
				break ;
			}		
		}
	}

	
	/////////////////////////////////////////////////
	// Draw
	/////////////////////////////////////////////////
	public void Draw_storeIncomeGraph( Graphics g, int nowStore_index )
	{
		// Draws the twelve-month bar chart. With -1 it stacks all stores, one colour per store,
		// and adds a store legend. With a store index it draws that store alone, coloured by sign,
		// and adds a touch hint.
		g.SetColor( Graphics.GetColorOfRGB( 129,187,189 ) ) ;
		g.DrawRect( 40, 86, 161, 62 ) ;
		g.SetColor( Graphics.GetColorOfRGB( 205,232,232 ) ) ;
		g.DrawRect( 41, 87, 159, 60 ) ;

		g.DrawRect( 42, 135, 158, 12 ) ;
		g.SetColor( Graphics.GetColorOfRGB( 242,221,225 ) ) ;
		g.DrawLine( 18, 154, 222, 154, 1 ) ;

		g.DrawImage( apdat_.resCom_.img[46], 43, 136, 5, 39, 157, 10 ) ;
		
		int x, y ;
		
		if( nowStore_index == -1 )
		{
			y = 64 ;
			g.SetColor( SC_WINDOW_BLACK ) ;
			if( Jp() )
			{
				g.DrawString( LT("<0> 全店舗", apdat_.save_.strs[0]), FW/2, y, 2 ) ;
			}
			else
			{
				PushFontSize( g, STD_FONT_EN_SIZE ) ;
				g.DrawString( LT("<0> 全店舗", apdat_.save_.strs[0]), FW/2, y+1, 2 ) ;
				BackFontSize( g ) ;
			}
			
			// Reads two consecutive entries of p_data.clerks from subWin_topClerkId, so that
			// vector must hold at least topClerkId+2 entries. Each entry is a boxed index into
			// clerkData_.
			data.ClerkData cd_left  = apdat_.clerkData_[( ( java.lang.JInteger )p_data.clerks.ElementAt( p_data.subWin_topClerkId )   ).IntValue()] ;
			data.ClerkData cd_right = apdat_.clerkData_[( ( java.lang.JInteger )p_data.clerks.ElementAt( p_data.subWin_topClerkId+1 ) ).IntValue()] ;
			
			// Clips clerk drawing to a 20-pixel strip that starts 5 pixels above the title line.
			// PopClip must follow to restore the clip.
			g.ClipRect( 0, y-5, FW, 20, true ) ;
			if( Jp() )
			{
				HumanManager.Draw_clerk( g, tempDisp_human, 42, y+26, cd_left.id_,  13,1,cd_left.jobInfo_ ,false, cd_left.job_ ) ;
				HumanManager.Draw_clerk( g, tempDisp_human, 198, y+26, cd_right.id_, 13,2,cd_right.jobInfo_,false, cd_right.job_ ) ;
			}
			else
			{
				HumanManager.Draw_clerk( g, tempDisp_human, 36, y+26, cd_left.id_,  13,1,cd_left.jobInfo_ ,false, cd_left.job_ ) ;
				HumanManager.Draw_clerk( g, tempDisp_human, 204, y+26, cd_right.id_, 13,2,cd_right.jobInfo_,false, cd_right.job_ ) ;
			}
			g.PopClip() ;

			// Refreshes storeIncome, storeIncome_min and storeIncome_max, which the bars below are
			// scaled by.
			p_data.SetStoreIncomeGraph( nowStore_index ) ;

			x = 57 ;
			y = 136;
			int addNum = 0 ;
			
			// When the minimum is non-zero, 2 is passed as the output floor to RateConvert instead
			// of 0.
			if( p_data.storeIncome_min!=0 )
			{
				addNum = 2 ;
			}
			
			for( int i=0; i<12; i++ )
			{
				// Bars are 12 pixels apart from x=57. Month 0 is at 57 and month 11 at 189, and
				// every bar rises from the baseline y=136.
				int posX = x + ( i*12 ) ;
				int posY = y ;
				
				for( int t=0; t<p_data.now_store.Length; t++ )
				{
					if( p_data.now_store[t]==null )
					{
						continue ;
					}

					int storeColor = 0 ;
					
					// storeColor is the source x of this store's strip in img[65]. Store 0 uses 0,
					// and stores 1 and 2 use different offsets for the en-US language code.
					if( kairo.unity.util.Language.GetLanguageCode()=="en-US" )
					{
						if( t==1 )
						{
							storeColor = 18 ;
						}
						else if( t==2 )
						{
							storeColor = 27 ;
						}
					}
					else
					{
						if( t==1 )
						{
							storeColor = 37 ;
						}
						else if( t==2 )
						{
							storeColor = 46 ;
						}
					}
										
					int value = GameUtil.RateConvert( java.lang.JMath.Abs( p_data.storeIncome[t][i] ), p_data.storeIncome_min, p_data.storeIncome_max, addNum, 48, false ) ;

					if( value<=0 )
					{
						continue ;
					}
					
					// Bars taller than 26 are drawn as a 26-pixel piece with the rest above it.
					// With value 40, the pieces start at y=110 (height 26) and y=96 (height 14).
					if( value>26 )
					{
						g.DrawImage( apdat_.resCom_.img[65], ( float )posX, ( float )( posY-26 ), storeColor, 0, 9, 26 ) ;
						g.DrawImage( apdat_.resCom_.img[65], ( float )posX, ( float )( posY-26-( value-26 ) ), storeColor, 0, 9, value-26 ) ;
					}
					else
					{
						g.DrawImage( apdat_.resCom_.img[65], ( float )posX, ( float )( posY-value ), storeColor, 0, 9, value ) ;
					}
					// Lowering posY by this store's height stacks the next store's bar on top of
					// it.
					posY -= value ;
				}
			}
			
			int storeIncomeMonth = 0;
			// The yearly total adds all twelve months of every one of the three stores. The
			// monthly total below only uses the month index in save_.ints[2].
			for( int s=0; s<3; s++ )
			{
				for( int m=0; m<12; m++ )
				{
					storeIncomeMonth += p_data.player_income[s][0][m][0] ;
				}
			}
			
			int storeIncomeMonth2 = 0;
			for( int s=0; s<3; s++ )
			{
				storeIncomeMonth2 += p_data.player_income[s][0][apdat_.save_.ints[2]][0] ;
			}
			
			y = 163;
			g.SetColor(SC_WINDOW_BLACK);
			g.DrawString("年間売上", 29, y);
			g.DrawString("月間売上", 29, (y+16));
			g.DrawString(YEN("円", storeIncomeMonth), 235-28, y, 4);
			g.DrawString(YEN("円", storeIncomeMonth2), 235-28, (y+16), 4);

			for( int i=0; i<3; i++ )
			{
				if( p_data.now_store[i]==null )
				{
					continue ;
				}
				
				// Legend boxes are 66 pixels apart, starting at x = 25, 91 and 157. Missing stores
				// are skipped and leave gaps.
				x = 25+(i*66);
				y = 201;
				g.SetColor( Graphics.GetColorOfRGB( 242,221,225 ) ) ;
				g.DrawRect( x, y, 58, 15 ) ;
				
				int storeColor = 0 ;
					
				if( kairo.unity.util.Language.GetLanguageCode()=="en-US" )
				{
					if( i==1 )
					{
						storeColor = 18 ;
					}
					else if( i==2 )
					{
						storeColor = 27 ;
					}
				}
				else
				{
					if( i==1 )
					{
						storeColor = 37 ;
					}
					else if( i==2 )
					{
						storeColor = 46 ;
					}
				}
				
				if( kairo.unity.util.Language.GetLanguageCode()=="en-US" )
				{
				g.DrawImage( apdat_.resCom_.img[65], x+6-1, y+3, storeColor, 0, 9,9 ) ;
				}
				else
				{
				g.DrawImage( apdat_.resCom_.img[65], x+6, y+3, storeColor, 0, 9,9 ) ;
				}
				
				g.SetColor( SC_WINDOW_BLACK ) ;
				if( Jp() )
				{
					g.DrawString( LT("<0>号店", ( long )(i+1)), x+20, y+2 ) ;
				}
				else
				{
					PushFontSize( g, 9 ) ;
					g.DrawString( LT("<0>号店", ( long )(i+1)), x+20-2, y+2+1 ) ;
					BackFontSize( g ) ;
				}
			}
		}
		else
		{
			// Single-store view. nowStore_index must point to a non-null entry of now_store,
			// because ts.name_ is read.
			data.Store ts = p_data.now_store[nowStore_index] ;

			// Draw.

			y = 64 ;
			g.SetColor( SC_WINDOW_BLACK ) ;
			if( Jp() )
			{
				g.DrawString( LT("<0>号店 <1>", ( nowStore_index+1 )+"\t"+ts.name_), FW/2, y, 2 ) ;
			}
			else
			{
				PushFontSize( g, STD_FONT_EN_SIZE ) ;
				g.DrawString( LT("<0>号店 <1>", ( nowStore_index+1 )+"\t"+ts.name_), FW/2, y+1, 2 ) ;
				BackFontSize( g ) ;
			}
			
			data.ClerkData cd_left  = apdat_.clerkData_[( ( java.lang.JInteger )p_data.clerks.ElementAt( p_data.subWin_topClerkId )   ).IntValue()] ;
			data.ClerkData cd_right = apdat_.clerkData_[( ( java.lang.JInteger )p_data.clerks.ElementAt( p_data.subWin_topClerkId+1 ) ).IntValue()] ;
			
			g.ClipRect( 0, y-5, FW, 20, true ) ;
			if( Jp() )
			{
				HumanManager.Draw_clerk( g, tempDisp_human, 42, y+26, cd_left.id_,  13,1,cd_left.jobInfo_ ,false, cd_left.job_ ) ;
				HumanManager.Draw_clerk( g, tempDisp_human, 198, y+26, cd_right.id_, 13,2,cd_right.jobInfo_,false, cd_right.job_ ) ;
			}
			else
			{
				HumanManager.Draw_clerk( g, tempDisp_human, 36, y+26, cd_left.id_,  13,1,cd_left.jobInfo_ ,false, cd_left.job_ ) ;
				HumanManager.Draw_clerk( g, tempDisp_human, 204, y+26, cd_right.id_, 13,2,cd_right.jobInfo_,false, cd_right.job_ ) ;
			}
			g.PopClip() ;

			p_data.SetStoreIncomeGraph( nowStore_index ) ;

			x = 57 ;
			y = 136;
			int addNum = 0 ;
			
			if( p_data.storeIncome_min!=0 )
			{
				addNum = 2 ;
			}
			
			for( int i=0; i<12; i++ )
			{
				int posX = x + ( i*12 ) ;
				int posY = y ;
				
				// The height comes from the absolute income, and the sign only picks the sprite
				// column below. Source x 0 is used for zero or positive values and 9 for negative
				// ones.
				int value = GameUtil.RateConvert( java.lang.JMath.Abs( p_data.storeIncome[nowStore_index][i] ), p_data.storeIncome_min, p_data.storeIncome_max, addNum, 48, true ) ;

				if( p_data.storeIncome[nowStore_index][i]>=0 )
				{
					if( value>26 )
					{
						g.DrawImage( apdat_.resCom_.img[65], ( float )posX, ( float )(posY-26), 0, 0, 9, 26 ) ;
						g.DrawImage( apdat_.resCom_.img[65], ( float )posX, ( float )(posY-26-(value-26)), 0, 0, 9, value-26 ) ;
					}
					else
					{
						g.DrawImage( apdat_.resCom_.img[65], ( float )posX, ( float )(posY-value), 0, 0, 9, value ) ;
					}
				}
				else
				{
					if( value>26 )
					{
						g.DrawImage( apdat_.resCom_.img[65], ( float )posX, ( float )(posY-26), 9, 0, 9, 26 ) ;
						g.DrawImage( apdat_.resCom_.img[65], ( float )posX, ( float )(posY-26-(value-26)), 9, 0, 9, value-26 ) ;
					}
					else
					{
						g.DrawImage( apdat_.resCom_.img[65], ( float )posX, ( float )(posY-value), 9, 0, 9, value ) ;
					}
				}
			}
			
			int storeIncomeMonth = 0;
			for( int m=0; m<12; m++ )
			{
				storeIncomeMonth += p_data.player_income[nowStore_index][0][m][0] ;
			}
			y = 163;
			g.SetColor(SC_WINDOW_BLACK);
			g.DrawString("年間売上", 29, y);
			g.DrawString("月間売上", 29, (y+16));
			g.DrawString(YEN("円", storeIncomeMonth), 235-28, y, 4);
			// The monthly figure reads the month index in save_.ints[2] for this store only.
			g.DrawString(YEN("円", p_data.player_income[nowStore_index][0][apdat_.save_.ints[2]][0]), 235-28, (y+16), 4);
			
			y = 203;
			g.SetColor(SC_WINDOW_BLUE);
			g.DrawString(LT("タッチで<0>号店へ移動", ( long )(nowStore_index+1)), FW/2, y, 2 ) ;
		}
	}
	
	
	/// <summary>
	/// Draws a six-row table of income and spending in units of 10000, with a total row and a
	/// visitor count. select_ 2 reads one month, the month index in save_.ints[2]. Any other
	/// select_ takes the twelve-month sums.
	/// </summary>
	public void Draw_storeReport( Graphics g )
	{
		int x, y ;
		
		y = 64 ;
		g.SetColor( SC_WINDOW_BLACK ) ;
		if( Jp() )
		{
			g.DrawString( LT("<0> 全店舗", apdat_.save_.strs[0]), FW/2, y, 2 ) ;
		}
		else
		{
			PushFontSize( g, STD_FONT_EN_SIZE ) ;
			g.DrawString( LT("<0> 全店舗", apdat_.save_.strs[0]), FW/2, y+1, 2 ) ;
			BackFontSize( g ) ;
		}
		
		data.ClerkData cd_left  = apdat_.clerkData_[( ( java.lang.JInteger )p_data.clerks.ElementAt( p_data.subWin_topClerkId )   ).IntValue()] ;
		data.ClerkData cd_right = apdat_.clerkData_[( ( java.lang.JInteger )p_data.clerks.ElementAt( p_data.subWin_topClerkId+1 ) ).IntValue()] ;
		
		g.ClipRect( 0, y-5, FW, 20, true ) ;
		if( Jp() )
		{
			HumanManager.Draw_clerk( g, tempDisp_human, 42, y+26, cd_left.id_,  13,1,cd_left.jobInfo_ ,false, cd_left.job_ ) ;
			HumanManager.Draw_clerk( g, tempDisp_human, 198, y+26, cd_right.id_, 13,2,cd_right.jobInfo_,false, cd_right.job_ ) ;
		}
		else
		{
			HumanManager.Draw_clerk( g, tempDisp_human, 36, y+26, cd_left.id_,  13,1,cd_left.jobInfo_ ,false, cd_left.job_ ) ;
			HumanManager.Draw_clerk( g, tempDisp_human, 204, y+26, cd_right.id_, 13,2,cd_right.jobInfo_,false, cd_right.job_ ) ;
		}
		g.PopClip() ;

		y = 85 ;
		int []col = { 29, 122, 168 } ;
		g.SetColor( SC_WINDOW_BLACK ) ;
		if( Jp() )
		{
			if( select_==2 )
			{
				g.DrawString( "月間", 29, y ) ;
			}
			else if( select_==3 )
			{
				g.DrawString( "年間", 29, y ) ;
			}
			g.SetColor( SC_WINDOW_GRAY ) ;
			g.DrawString( "収入", 98, y ) ;
			g.DrawString( "支出", 174, y ) ;
		}
		else
		{
			int shift = 1 ;
			PushFontSize( g, STD_FONT_EN_SIZE ) ;
			if( select_==2 )
			{
				g.DrawString( "月間", 29, y+shift ) ;
			}
			else if( select_==3 )
			{
				g.DrawString( "年間", 29, y+shift ) ;
			}
			g.SetColor( SC_WINDOW_GRAY ) ;
			g.DrawString( "収入", 98, y+shift ) ;
			g.DrawString( "支出", 174, y+shift ) ;
			BackFontSize( g ) ;
		}

		y = 101 ;
		string[] types ;
		
		types = new String[]{"建設費","店舗","店員","投資","その他","合計"} ;

		int income ;
		int outcome ;
		
		int sumIncome ;
		int sumOutcome ;

		int pos ;
		
		income = 0 ;

		sumIncome = 0 ;
		sumOutcome = 0 ;
		
		g.SetColor( Graphics.GetColorOfRGB( 200,200,245 ) ) ;
		for( int i=0; i<types.Length; i++ )
		{
			// Separator lines sit 2 pixels above each row's text baseline, 16 pixels apart.
			pos = y+( i*16 ) - 2 ;
			g.DrawLine( 24, pos, 216, pos, 1 ) ;
		}

		if( select_ == 2 )
		{
			PushFontSize( g, STD_FONT_EN_SIZE ) ;
			
			int add =0 ;
			if( En() )
			{
				add = 1 ;
			}
			for( int i=0; i<types.Length; i++ )
			{
				// The total row comes last, so sumIncome and sumOutcome already hold every row
				// above it. Moving it earlier would show partial sums.
				if( i==types.Length-1 )
				{
					g.SetColor( SC_WINDOW_BLUE ) ;
					g.DrawString( types[i], col[0], ( y+( i*16 )+add ) ) ;
					g.SetColor( SC_WINDOW_BLUE ) ;
					// Integer division by 10000 drops the remainder before formatting. For
					// example, 123456 shows as 12.
					g.DrawString( YEN( "万", ( long )(sumIncome/10000) ), 115+23, ( y+( i*16 )+add ), 4 ) ;
					g.SetColor( SC_WINDOW_RED ) ;
					g.DrawString( YEN( "万", ( long )(sumOutcome/10000) ), 196+24, ( y+( i*16 )+add ), 4 ) ;
				}
				else
				{
					g.SetColor( SC_WINDOW_BLACK ) ;
					g.DrawString( types[i], col[0], ( y+( i*16 )+add ) ) ;
					// Row 1 adds up per-store income over the stores that exist. The other rows
					// read player_report at the row index, so player_report must have entries for
					// indices 0 to 4.
					if( i==1 )
					{
						income = 0 ;
						outcome = 0 ;
						for( int st=0; st<p_data.now_store.Length; st++ )
						{
							if( p_data.now_store[st]==null )
							{
								continue ;
							}
							income += p_data.player_income[st][0][apdat_.save_.ints[2]][0] ;
							outcome += p_data.player_income[st][0][apdat_.save_.ints[2]][1] ;
						}
						
						g.SetColor( SC_WINDOW_BLUE ) ;
						g.DrawString( YEN( "万", ( long )(income/10000) ), 115+23, ( y+( i*16 )+add ), 4 ) ;
						sumIncome += income ;
						
						g.SetColor( SC_WINDOW_RED ) ;
						g.DrawString( YEN( "万", ( long )(outcome/10000) ), 196+24, ( y+( i*16 )+add ), 4 ) ;
						sumOutcome += outcome ;
					}
					else
					{
						g.SetColor( SC_WINDOW_BLUE ) ;
						g.DrawString( YEN( "万", ( long )(p_data.player_report[i][0][apdat_.save_.ints[2]][0]/10000) ), 115+23, ( y+( i*16 )+add ), 4 ) ;
						sumIncome += p_data.player_report[i][0][apdat_.save_.ints[2]][0] ;
						
						g.SetColor( SC_WINDOW_RED ) ;
						g.DrawString( YEN( "万", ( long )(p_data.player_report[i][0][apdat_.save_.ints[2]][1]/10000) ), 196+24, ( y+( i*16 )+add ), 4 ) ;
						sumOutcome += p_data.player_report[i][0][apdat_.save_.ints[2]][1] ;
					}
				}
			}
			
			BackFontSize( g ) ;

			// x holds the vertical position here, because it is passed as the y argument of
			// DrawString.
			x = 203 ;
			g.SetColor( SC_WINDOW_BLUE ) ;
			g.DrawString( "来客数", 48, x ) ;
			
			
			int restPointTotal = 0 ;
			for( int i=0; i<3; i++ )
			{
				if( p_data.now_store[i]==null )
				{
					continue ;
				}
				// Only existing stores among the first three are counted, for the selected month.
				restPointTotal += p_data.player_restComeNum[i][apdat_.save_.ints[2]] ;
			}
			
			g.DrawString( LT("<0>人", main.AppData.CommaSeparate( restPointTotal )), 194, x, 4 ) ;
		}
		else
		{
			
			int add =0 ;
			if( En() )
			{
				add = 1 ;
			}
			PushFontSize( g, STD_FONT_EN_SIZE ) ;
			for( int i=0; i<types.Length; i++ )
			{
				if( i==types.Length-1 )
				{
					g.SetColor( SC_WINDOW_BLUE ) ;
					g.DrawString( types[i], col[0], ( y+( i*16 )+add ) ) ;
					g.SetColor( SC_WINDOW_BLUE ) ;
					g.DrawString( YEN( "万", ( long )(sumIncome/10000) ), 115+23, ( y+( i*16 )+add ), 4 ) ;
					g.SetColor( SC_WINDOW_RED ) ;
					g.DrawString( YEN( "万", ( long )(sumOutcome/10000) ), 196+24, ( y+( i*16 )+add ), 4 ) ;
				}
				else
				{
					// income is reused as a running sum for each row. It must start at zero
					// because the report rows add twelve months into it.
					income = 0 ;
					g.SetColor( SC_WINDOW_BLACK ) ;
					g.DrawString( types[i], col[0], ( y+( i*16 )+add ) ) ;
					if( i==1 )
					{
						income = 0 ;
						outcome = 0 ;
						for( int st=0; st<p_data.now_store.Length; st++ )
						{
							if( p_data.now_store[st]==null )
							{
								continue ;
							}
							for( int mon=0; mon<12; mon++ )
							{
								income += p_data.player_income[st][0][mon][0] ;
								outcome += p_data.player_income[st][0][mon][1] ;
							}
						}
						
						g.SetColor( SC_WINDOW_BLUE ) ;
						g.DrawString( YEN( "万", ( long )(income/10000) ), 115+23, ( y+( i*16 )+add ), 4 ) ;
						sumIncome += income ;
						
						g.SetColor( SC_WINDOW_RED ) ;
						g.DrawString( YEN( "万", ( long )(outcome/10000) ), 196+24, ( y+( i*16 )+add ), 4 ) ;
						sumOutcome += outcome ;
					}
					else
					{
						g.SetColor( SC_WINDOW_BLUE ) ;
						for( int month=0; month<12; month++ )
						{
							income += p_data.player_report[i][0][month][0] ;
						}
						g.DrawString( YEN( "万", ( long )(income/10000) ), 115+23, ( y+( i*16 )+add ), 4 ) ;
						sumIncome += income ;
						
						// After the income column is drawn, income is reset and reused to add up
						// the spending column, which then goes into sumOutcome.
						income = 0 ;
						g.SetColor( SC_WINDOW_RED ) ;
						for( int month=0; month<12; month++ )
						{
							income += p_data.player_report[i][0][month][1] ;
						}
						
						g.DrawString( YEN( "万", ( long )(income/10000) ), 196+24, ( y+( i*16 )+add ), 4 ) ;
						sumOutcome += income ;
					}
				}
			}
			
			BackFontSize( g ) ;
			
			// income is reset once more and now counts visitors over all twelve months of each
			// existing store.
			income=0;

			x = 203 ;
			g.SetColor( SC_WINDOW_BLUE ) ;
			g.DrawString( "来客数", 48, x ) ;
			for( int st=0; st<3; st++ )
			{
				if( p_data.now_store[st]==null )
				{
					continue ;
				}
				for( int mon=0; mon<12; mon++ )
				{
					income += p_data.player_restComeNum[st][mon] ;
				}
			}
			g.DrawString( LT("<0>人", main.AppData.CommaSeparate( income )), 194, x, 4 ) ;
		}
	}
}

}
