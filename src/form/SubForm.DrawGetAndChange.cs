/*
 * Draws one frame of the sub-window for the current type_. A chain of comparisons against the
 * TYPE_ constants picks a single branch, and any type not matched here is passed to _draw3. Each
 * branch reads indexes and counters kept elsewhere in the partial class (the *_index fields,
 * page_, select_, scrollValue_, frame_) together with the shared apdat_ and p_data tables, then
 * draws windows, sprites, text and touch regions. Animations compare frame_ against threshold
 * arrays such as anime_getTable and anime_jobChange, whose entries are read as ascending. Every
 * clip region and pushed font size is restored inside the branch that set it.
 */
using kairo;
using kairo.unity.ui;
using kairo.unity.util;
using kairo.unity.surface;

using data;
using main;
using game;


using java.util;
using java.lang;

namespace form{
public partial class SubForm: MyFormBase{

/// <summary>
/// Chooses its drawing only from type_ and the other fields of this form, and draws directly into
/// g. All layout coordinates are fixed pixel positions for a 240-pixel-wide view.
/// </summary>
void _draw2_2(Graphics g)
{int x,y,x2,y2;
 // These four locals are reused as scratch coordinates by every branch, so each branch sets them
 // again before it uses them.
 x=y=x2=y2=0;
 // The starting font is kept so the recipe branch can measure text width with it after it has
 // changed the font size.
 Font f_old=g.GetFont(null);

 if(type_==TYPE_GET_TABLE)
	{apdat_.DrawWindow(g,222,170,0,"イベント");
	 apdat_.DrawBox(g,15,139,224,202);

	 // The furniture set is looked up by furnitureSet_index. The index must be valid for
	 // apdat_.furnitureSet_.
	 FurnitureSet furSet=apdat_.furnitureSet_[furnitureSet_index];

	 #region 机・椅子写真
	 x=77;
	 y=72;
	 //「机・椅子　入手」テキスト
	 g.DrawImage(apdat_.resCom_.img[130],30,y-4);
	 g.DrawImage(apdat_.resCom_.img[73],x,y-2);

	 // Once frame_ passes the last threshold in anime_getTable, the two side sprites cycle between
	 // frames 3 and 4. Before that they show the still frames 0 and 1.
	 if(frame_>anime_getTable[anime_getTable.Length-1])
		{int ofs=0;
		 // Because % and * run before <, this tests (frame_%6)*2<6, which is true for remainders 0
		 // to 2. The offset therefore switches every three frames: frames 0 to 2 use 1, and frames
		 // 3 to 5 use 0.
		 if(frame_%6*2<6) ofs=1;
		 apdat_.DrawSeb(g,x+110,y+69,apdat_.resCom_.seb[33],apdat_.resCom_.img[200],ofs+3);
		 apdat_.DrawSeb(g,x-22,y+69,apdat_.resCom_.seb[62],apdat_.resCom_.img[199],ofs+3);
		}
	 else
		{apdat_.DrawSeb(g,x+110,y+69,apdat_.resCom_.seb[33],apdat_.resCom_.img[200],0);
		 apdat_.DrawSeb(g,x-22,y+69,apdat_.resCom_.seb[62],apdat_.resCom_.img[199],1);
		}

//家具セットの画像描画
	 g.ClipRect(82,73,82,67,true);
	 Draw_furnitureSet(g,x+58,y+20,furSet,null);
	 g.PopClip();

	 y=176;
	 // n becomes the height of the clip placed over the message line. The arguments map frame_
	 // from anime_getTable[0]..anime_getTable[1] onto 0..13, so the text is uncovered from the top
	 // down as the animation runs.
	 int n=GameUtil.RateConvert(frame_,anime_getTable[0],anime_getTable[1],0,13,true);

	 g.SetColor(SC_WINDOW_BLACK);
	 g.ClipRect(0,y,240,n,true);

	 if(Jp())
		 g.DrawString( LT("<0> を手に入れました",furSet.name_)
					,120,y,Graphics.HCENTER);
	 else
		 g.DrawString( LT("<0>を手に入れました",furSet.name_)
					,120,y,Graphics.HCENTER);

	 g.PopClip();
	 // Registers touch entry 2 for this event window. The guest and menu branches register the
	 // same entry.
	 surface.GameView.AddTouch(2,TouchOption.Create(2));
	 #endregion
	 }

 else if(type_==TYPE_GET_GUEST)
	{apdat_.DrawWindow(g,222,170,0,"イベント");
	 apdat_.DrawBox(g,15,139,224,202);

	 // The guest branch has the same layout as the furniture branch, but it shows two mini
	 // characters and the new guest in place of the photo.
	 Guest guest=apdat_.guest_[guest_index];
	 #region「お客さん獲得」

	 x=77;
	 y=72;
	 //「お客さん　獲得」テキスト
	 g.DrawImage(apdat_.resCom_.img[130],30,y-4);
	 g.DrawImage(apdat_.resCom_.img[73],x,y-2);

	 bool anime1=true;

//お客さん
	 y2=143;
	 // These are the x positions of the two mini characters, one at the left and one at the right.
	 // Each character gets i%2, so the two are given different values for that argument.
	 int[] guestTable={54,188};
	 for(int i=0 ; i<2 ; i++)
		{int dy=0;
		 // Until frame_ reaches anime_getTable[1], the characters are drawn with frame -1. After
		 // that they get the number of frames elapsed since that threshold. For example, with a
		 // threshold of 20 and frame_ 25, they get 5.
		 if(frame_<anime_getTable[1])
			{	//OFF
			p_data.Draw_miniChara(g,guestTable[i],y2,-1,i%2,true);
			}
		 else
			{
			p_data.Draw_miniChara(g,guestTable[i],y2,frame_-anime_getTable[1]-dy,i%2,anime1);
			}
		}

//主役
	HumanManager.Draw_human(g,tempDisp_human
					,120,y+51
					,guest.id_,0,2,true
					,null,0);

	 y=168;
	 // The range 0..29 makes the clip tall enough to uncover both text lines, which sit at y and
	 // y+16.
	 int n=GameUtil.RateConvert(frame_,anime_getTable[0],anime_getTable[1],0,29,true);
	 g.SetColor(SC_WINDOW_BLACK);
	 g.ClipRect(0,y,240,n,true);
	 g.DrawString(LT("<0>さんが",guest.name_),120,y,Graphics.HCENTER);
	 g.DrawString("来店できるようになりました。",120,y+16,Graphics.HCENTER);
	 g.PopClip();
	 surface.GameView.AddTouch(2,TouchOption.Create(2));
	 #endregion
	}
 else if(type_==TYPE_GET_NEWMENU)
	{apdat_.DrawWindow(g,222,170,0,"イベント");
	 apdat_.DrawBox(g,15,139,224,202);
	 // The new-menu branch repeats the guest layout, with the menu icon drawn in place of the
	 // guest.
	 Menu menu=apdat_.menu_[menu_index];
	 #region「新メニュー　獲得」

	 x=77;
	 y=72;
	 g.DrawImage(apdat_.resCom_.img[130],30,y-4);
	 // Icons sit in a sheet of 16-pixel cells with 15 cells per row. Icon 17, for example, reads
	 // from column 2 and row 1, which is source position (32,16).
	 g.DrawImage(apdat_.resCom_.img[73],x,y-2);

	 bool anime1=true;

	 y2=143;
	 int[] guestTable={54,188};
	 for(int i=0 ; i<2 ; i++)
		{int dy=0;
		 if(frame_<anime_getTable[1])
			{	//OFF
			p_data.Draw_miniChara(g,guestTable[i],y2,-1,i%2,true);
			}
		 else
			{
			p_data.Draw_miniChara(g,guestTable[i],y2,frame_-anime_getTable[1]-dy,i%2,anime1);
			}
		}

//メニュー
	 g.DrawImage(	apdat_.resCom_.img[112],
					112,y+51-16,
					menu.icon_%15*16,menu.icon_/15*16,16,16
					);

	 y=168;
	 int n=GameUtil.RateConvert(frame_,anime_getTable[0],anime_getTable[1],0,29,true);
	 g.SetColor(SC_WINDOW_BLACK);
	 g.ClipRect(0,y,240,n,true);
	 g.DrawString(LT("<0>を",menu.name_),120,y,Graphics.HCENTER);
	 g.DrawString("手に入れました。",120,y+16,Graphics.HCENTER);
	 g.PopClip();
	 surface.GameView.AddTouch(2,TouchOption.Create(2));
	 #endregion
	 }
 else if(type_==TYPE_JOB_CHANGE)
	{ClerkData cl=apdat_.clerkData_[clerkData_index];
	 // The job-change view draws the clerk, then a panel animation above the clerk in four phases,
	 // then a speech bubble, then the four stat bars.
	 Job job=apdat_.job_[job_index];

	 apdat_.DrawWindow(g,222,169,0,"イベント");
	 apdat_.DrawBox(g,15,141,224,187);
	 y=71;

	 g.DrawImage(apdat_.resCom_.img[130],30,y);
	 HumanManager.Draw_clerk(g,tempDisp_human
					,120,y+71
					,cl.id_,13,2
					,cl.jobInfo_,false,cl.job_);

	 #region「しょくしゅ」表示

		int centerX=120;int centerY=y+71;
		int imgW=25;
		int addBomH=4;
		// Phase 1 (anime_jobChange[0] to [1]) grows the panel. n rises from 0 to 22, and the top
		// strip is drawn 3+n pixels tall while its bottom edge stays fixed.
		if(frame_<anime_jobChange[0])
		 {	//OFF
		 }
		else if(frame_<anime_jobChange[1])
		 {int n=GameUtil.RateConvert(frame_,anime_jobChange[0],anime_jobChange[1],0,22,true);
		  g.DrawImage(apdat_.resCom_.img[76],centerX-imgW/2,centerY-addBomH,
						0,25,imgW,addBomH);
		  g.DrawImage(apdat_.resCom_.img[76],centerX-imgW/2,centerY-addBomH-3-n,
						0,0,imgW,3+n);
		 }
		else if(frame_<anime_jobChange[2])
		 {int danmen=(frame_-anime_jobChange[1])%25/5;
		  int gen=0;
		  if(danmen==1) gen=-1;
		  else if(danmen==3) gen=1;
		  g.DrawImage(apdat_.resCom_.img[76],centerX-imgW/2,centerY-addBomH,
						0,25,imgW,addBomH);
		  g.DrawImage(apdat_.resCom_.img[76],centerX-imgW/2,centerY-29,
						0,0,imgW,3);
		  g.DrawImage(apdat_.resCom_.img[76],centerX-imgW/2+gen,centerY-26,
						0,3,imgW,22);
		 }
		else if(frame_<anime_jobChange[3])
		 {int n=GameUtil.RateConvert(frame_,anime_jobChange[2],anime_jobChange[3],22,0,true);
		  g.DrawImage(apdat_.resCom_.img[76],centerX-imgW/2,centerY-addBomH,
						0,25,imgW,addBomH);
		  g.DrawImage(apdat_.resCom_.img[76],centerX-imgW/2,centerY-addBomH-3-n,
						0,0,imgW,3+n);
		 }

			//「がんばるぞ」（吹き出し部分
		if(frame_>=(anime_jobChange[3]+anime_jobChange[4])/2)
		{if(Jp())
		{int w_koumoku=60;
		 y=87;
		 // The bubble is assembled from two end pieces and a middle strip that is w_koumoku pixels
		 // wide. The middle strip is cut from the centre of a source image that is 72 pixels wide.
		 apdat_.DrawSeb(g,120-w_koumoku/2-6,y,apdat_.resCom_.seb[23],apdat_.resCom_.img[37],0);
		 apdat_.DrawSeb(g,120+w_koumoku/2,y,apdat_.resCom_.seb[23],apdat_.resCom_.img[37],1);
		 g.DrawImage(apdat_.resCom_.img[37],120-w_koumoku/2,y,36-w_koumoku/2,0,w_koumoku,21);
		 g.SetColor(SC_WINDOW_BLACK);
		 g.DrawString("がんばるぞ",120,y+3,Graphics.HCENTER);
		 }
		else
			{
			y=87;
		 apdat_.Draw_fukidashi(g,"がんばるぞ",120,y);
			}
		  }
	 #endregion

		//能力値
	 g.SetColor(SC_WINDOW_BLACK);
	 int[] values=cl.disp_v_nonSkill;
	 // Before anime_jobChange[4], the stats shown are the clerk's values without skills. From that
	 // frame on, they are the values for the new job.
	 if(frame_>=anime_jobChange[4]) values=cl.GetDispValue(job);
	 for(int i=0;i<4;i++)
		{
		 // The four stats are laid out in a 2 by 2 grid. For example, i=3 gives x2=21+99=120 and
		 // y2=157+21=178.
		 x2=21+(i%2)*99;
		 y2=157+(i/2)*21;
		 g.SetColor(Graphics.GetColorOfRGB(233,233,232));
		 g.DrawRect(x2,y2,91,16);
		 g.SetColor(Graphics.GetColorOfRGB(191,239,243));
		 g.FillRect(x2+1,y2+1,40,15);
		 g.SetColor(Graphics.GetColorOfRGB(233,233,232));
		 g.DrawLine(x2+1+40,y2,x2+1+40,y2+15,1);
		 g.SetColor(SC_WINDOW_BLUE);
		 if(Jp())
			g.DrawString(ClerkData.PARAM_STR[i],x2+1+20,y2+3,Graphics.HCENTER);
		 else
			{int hosei=1;
			 // For the non-Japanese labels the font is pushed to size 10, or 9 for the fourth
			 // label. BackFontSize restores the previous size after the label is drawn.
			 int fs=10;
			 if(i==3) fs=9;
			 PushFontSize(g,fs);
			 g.DrawString(ClerkData.PARAM_STR[i],x2+1+20,y2+3+hosei,Graphics.HCENTER);
			 BackFontSize(g);
			}

		 // The bar is at most 49 pixels wide, which fills the cell to the right of the label.
		 int bar=0;
		 // Stat 3 uses the range 3..99 for its bar, and the other stats use 0..999.
		 if(i==3) bar=GameUtil.RateConvert(values[i],3,99,0,49,true);
		 else bar=GameUtil.RateConvert(values[i],0,999,0,49,true);
		 g.SetColor(Graphics.GetColorOfRGB(133,214,81));
		 g.FillRect(x2+42,y2+1,bar,15);
		 g.SetColor(Graphics.GetColorOfRGB(92,51,51));
		 // The numbers appear only after the last threshold in anime_jobChange, at the same time
		 // as the animated bottom button.
		 if(frame_>=anime_jobChange[anime_jobChange.Length-1])
			apdat_.DrawNumImage(g,14,values[i],x2+68,y2+4,0,2);
		}
	 y=202;

	 bool anime=false;

	 if(frame_>=anime_jobChange[anime_jobChange.Length-1])
		anime=true;

	 Draw_btmMsg(g,"了解",y-2,anime,anime);

	 apdat_.DrawEffectSubWin(g);
	}
 else if(type_==TYPE_JOB_CHANGE_SETSKILL)
	{	//ステータス
	 // The skill-setting view shows the clerk's current store or waiting-room status, the three
	 // equipped-skill slots and a cursor.
	 ClerkData cl=apdat_.clerkData_[clerkData_index];
	 apdat_.DrawWindow(g,222,159,0,"店員情報");
	 apdat_.DrawBox(g,16,79,224,177);
	 y=75;

	 // A nowStoreIndex of -1 takes the else branch, which shows the waiting-room label. Any other
	 // value picks the store icon frame and shows the clerk's assignment from JOBINFO_STR.
	 if(cl.nowStoreIndex!=-1){
 apdat_.DrawSeb(g,23,y-3,apdat_.resCom_.seb[55],apdat_.resCom_.img[70],cl.nowStoreIndex);
	 g.SetColor(SC_WINDOW_BLACK);
	 g.DrawString(cl.name_,48,y);

	 if(Jp()){
	 g.SetColor(SC_WINDOW_BLUE);
	 g.DrawString(	"担当",147,y);
	 g.SetColor(SC_WINDOW_BLACK);
	 g.DrawString(	ClerkData.JOBINFO_STR[cl.jobInfo_]
						,183,y);
 }else{
	 int hosei=1;

	 PushFontSize(g,10);
	 g.SetColor(SC_WINDOW_BLUE);
	 g.DrawString(	"担当",147,y+hosei);
	 g.SetColor(SC_WINDOW_BLACK);
	 g.DrawString(	ClerkData.JOBINFO_STR[cl.jobInfo_]
						,173,y+hosei);
	 BackFontSize(g);
 }

	}else{
	g.SetColor(SC_WINDOW_BLACK);
	 g.DrawString(cl.name_,48,y);
 if(Jp())
	 g.DrawString(	"控室",165,y);
 else{
	 int hosei=1;
	 PushFontSize(g,10);
	 g.DrawString(	"控室",155,y+hosei);
	 BackFontSize(g);
 }
	}

	 g.SetColor(SC_WINDOW_BLUE);
	 g.DrawString("タッチでｽｷﾙを変更",120,195,Graphics.HCENTER);

	 g.SetColor(SC_WINDOW_BLACK);	 //備え付け
	 g.DrawString("装備スキル",120,95,Graphics.HCENTER);
	 // For English the slot column moves 7 pixels to the right.
	 x=49;if(En()) x+=7;
		for(int i=0 ; i<3 ; i++)
		{y=108+25*i;
		 g.DrawImage(apdat_.resCom_.img[110],x,y,56,0,145,26);
		 int HOSEI=40;
		 // Each slot registers touch 27. The row index is placed in the low bits under the 0x20000
		 // tag, so i=2 sends 0x20002. The touch area extends about 30 pixels to the left of the
		 // slot and 10 to the right.
		 surface.GameView.AddTouch(g,27,x-HOSEI/2-10,y,145+HOSEI,26,0x20000|i);
		 int skillId=cl.skill_equipId[i];
		 Skill sk=null;
		 // A slot holding -1 has no skill and shows the grey empty label.
		 if(skillId!=-1) sk=apdat_.skill_[skillId];
		 // The marker beside the first slot appears only when the clerk's job has a learnable
		 // skill in its first entry.
		 if(i==0 && cl.job_.learn_skillId[0]!=-1)
		 {g.DrawImage(apdat_.resCom_.img[90],18,y+2);
		 }

		 if(sk==null)
		 {g.SetColor(SC_WINDOW_GRAY);g.DrawString("設定なし",x+52,y+7,Graphics.HCENTER);}else
			{g.SetColor(SC_WINDOW_BLACK);
			 g.DrawString(sk.dispName_,x+52,y+7,Graphics.HCENTER);
			}

		 if(sk!=null)
			{
			int oldFS=0;
			 int q=0;
			 int hoseiX=0;
			 // For zh-CN, "Lv" is drawn in a size-8 font, 3 pixels lower and 3 pixels further
			 // left. The font is then set again using the size read before the change.
			 if(Language.GetLanguageCode()=="zh-CN")
			 {Font font=new Font();
			  oldFS=font.GetSize();
			  font.SetSize(8,true);
			  g.SetFont(font);
			  q=3;
			  hoseiX=-3;
			 }
			 g.SetColor(Graphics.GetColorOfRGB(227,234,237));
			 g.DrawString("Lv",x+113+hoseiX,y+7+q);

			 if(Language.GetLanguageCode()=="zh-CN")
			 {Font font=new Font();
			  font.SetSize(oldFS,true);
			  g.SetFont(font);
			 }

//値
			 apdat_.DrawNumImage(g,3,sk.lv_,x+113+14,y+6);
			}
		}

	 g.SetColor(Graphics.GetColorOfRGB(242,204,198));
	 g.DrawLine(x-1,108,x-1,183,1);

	 // The cursor follows select_ with a spacing of 25 pixels per row. For select_=1, its y is
	 // 113+25+8=146.
	 apdat_.resCom_.seb[30].Draw(g,x+150,113+25*select_+8,apdat_.resCom_.img,-1);
	}
 else if(type_==TYPE_JOB_MASTER)
	{ClerkData cl=apdat_.clerkData_[clerkData_index];

	 apdat_.DrawWindow(g,222,170,0,"イベント");
	 apdat_.DrawBox(g,15,139,224,202);

	 y=67;

	 g.DrawImage(apdat_.resCom_.img[130],30,y);

		//重要になる矢印。
	  int anim=frame_%12/6;
	  apdat_.DrawSeb(g,120,y+34,apdat_.resCom_.seb[58],apdat_.resCom_.img[71],anim);

	 HumanManager.Draw_clerk(g,tempDisp_human
					,120,y+71
					,cl.id_,13,1
					,cl.jobInfo_,false,cl.job_);

	 g.SetColor(SC_WINDOW_BLACK);
	 // Pages 0 and 1 show text with touch-to-continue. Any later page shows two choices, and the
	 // one matching select_ is highlighted: b is true unless select_ is 1.
	 if(page_==0 || page_==1)
	 {textLay_.Draw(g,24,125);
	  surface.GameView.AddTouch(2,TouchOption.Create(2));
	 }else
		{y=168;
		 bool b=true;if(select_==1) b=false;
		 Draw_btmMsg_touch(g,"転職する",120,y-2,b,b,0);
		 Draw_btmMsg_touch(g,"このままにする",120,y+18-2,!b,!b,1);
		}
	}
 else if(type_==TYPE_NEW_DISH)
	{apdat_.DrawWindow(g,222,170,0,"イベント");
	 apdat_.DrawBox(g,15,139,224,202);

	 y=62;
	 //「メニュー開発」
	 g.DrawImage(apdat_.resCom_.img[130],30,y+5);
	 g.DrawImage(apdat_.resCom_.img[73],74,y+5+2);

	 // ja counts 0 to 10 over the first ten frames of page 1, and 10 back to 0 over page 2. On any
	 // other page it stays 0, and the clerk is drawn standing.
	 int ja=0;
	 if(page_==1)
		ja=GameUtil.RateConvert(frame_,0,10,0,10,true);
	 else if(page_==2)
		ja=GameUtil.RateConvert(frame_,0,10,10,0,true);

	 int ofs=0;
	 int vStop=0;
	 int aStop=0;
	 if(ja!=0)
		{vStop=(int)GameUtil.SetVStop(-8000,10);
		 aStop=(int)GameUtil.SetAStop(-8000,10);

		 // The offset adds ja steps of speed and 1+2+...+ja steps of acceleration. It is divided
		 // by 1000 when drawn, so it is kept in thousandths of a pixel. With ja=3 the acceleration
		 // term counts 6 times.
		 ofs=vStop*ja+aStop*ja*(ja+1)/2;
		 HumanManager.Draw_clerk(g,tempDisp_human
					,120,y+71+ofs/1000
					,PlayerData.menuDev_selectClerk.id_,18,2
					,PlayerData.menuDev_selectClerk.jobInfo_,false,PlayerData.menuDev_selectClerk.job_);
		}
	 else{
		HumanManager.Draw_clerk(g,tempDisp_human
					,120,y+71
					,PlayerData.menuDev_selectClerk.id_,13,2
					,PlayerData.menuDev_selectClerk.jobInfo_,false,PlayerData.menuDev_selectClerk.job_);
		}

	 ja=0;
	 // The dish rises starting ten frames into page 1. Page 2 holds it at the final step 10.
	 if(page_==1) ja=AppData.ClampMax(frame_-10,10);
	 else if(page_==2) ja=10;
	 if(ja>0)
		{
		 vStop=(int)GameUtil.SetVStop(-12000,10);
		 aStop=(int)GameUtil.SetAStop(-12000,10);
		 ofs=vStop*ja+aStop*ja*(ja+1)/2;
		 // The dish shown comes from the recipe made by combining the selected menu with the two
		 // selected foods.
		 Recipe recipe=Recipe.GetNewRecipe(PlayerData.menuDev_selectMenu,PlayerData.menuDev_selectFood[0],PlayerData.menuDev_selectFood[1]);
		 Menu cookedM=apdat_.menu_[recipe.new_menu_];
		 g.DrawImage(apdat_.resCom_.img[112],112
			 ,y+26+ofs/1000
			 ,cookedM.icon_%15*16,cookedM.icon_/15*16,16,16);
		}
	if(page_==2) 
		{ja=frame_%28/7;
		 apdat_.DrawSeb(g,120,y+36
							,apdat_.resCom_.seb[51]
							,apdat_.resCom_.img[64]
							,ja);
		 }
	 x=129;
	 y2=y+43+23;
	 g.DrawImage(apdat_.resCom_.img[122],x-39,y2-10);
	 apdat_.DrawSeb(g,x,y2,apdat_.resCom_.seb[39],apdat_.resCom_.img[121],0);
	 apdat_.DrawSeb(g,x+14,y2,apdat_.resCom_.seb[38],apdat_.resCom_.img[120],0);
	 apdat_.DrawSeb(g,x+14,y2-10,apdat_.resCom_.seb[38],apdat_.resCom_.img[120],1);

	 g.SetColor(SC_WINDOW_BLACK);
	 textLay_.Draw(g,24,129);
	 surface.GameView.AddTouch(2,TouchOption.Create(2));
	}
 else if(type_==TYPE_NEW_DISH_INFO)
	{		//レシピの完成
	// The finished-dish view works out the same recipe again from the development selections and
	// shows its menu.
	Recipe recipe=Recipe.GetNewRecipe(PlayerData.menuDev_selectMenu
					,PlayerData.menuDev_selectFood[0]
					,PlayerData.menuDev_selectFood[1]);
	Menu m=apdat_.menu_[recipe.new_menu_];

	 apdat_.DrawWindow(g,222,170,0,"完成");
	 if(page_==0){
	 apdat_.DrawBox(g,15,70,224,119);
	 apdat_.DrawBox(g,15,120,224,187);
	}

	 y=67;
	 g.SetColor(SC_WINDOW_BLACK);
	 g.DrawString("新メニューの完成!!",120,y,Graphics.HCENTER);

	 // The two clerks shown are the entries of p_data.clerks at subWin_topClerkId and at the next
	 // position. Both positions must exist in that list.
	 ClerkData cl=apdat_.clerkData_
		[((JInteger)((Vector<object>)p_data.clerks).ElementAt
		(p_data.subWin_topClerkId)).IntValue()];
	 ClerkData cl2=apdat_.clerkData_
		[((JInteger)((Vector<object>)p_data.clerks).ElementAt
		(p_data.subWin_topClerkId+1)).IntValue()];

	 // The clip keeps only a 15-pixel strip under the title, so just the tops of the two clerks
	 // show.
	 g.ClipRect(0,y,240,15,true);
	 HumanManager.Draw_clerk(g,tempDisp_human
					,42
					,y+26
					,cl.id_,13,1
					,cl.jobInfo_,false,cl.job_);
	 HumanManager.Draw_clerk(g,tempDisp_human
					,198
					,y+26
					,cl2.id_,13,2
					,cl2.jobInfo_,false,cl2.job_);
	 g.PopClip();

	// Page 0 shows the menu card with its price and ratings. Page 1 shows the element graph and
	// the parameter values. Each page registers touch 32 on the opposite side, with 0xD0000|1 on
	// page 0 and 0xD0000 on page 1.
	if(page_==0)
{
	 x=30;
	 y=86;

	 g.SetColor(Graphics.GetColorOfRGB(220,225,228));
	 g.FillRect(x+54,y+9,24,24);
	 g.DrawImage(apdat_.resCom_.img[112],x+58,y+13,m.icon_%15*16,m.icon_/15*16,16,16);
	//タイトルの文字
	 g.SetColor(SC_WINDOW_BLACK);
	 g.DrawString(m.name_,119,y+10);
	 Draw_star(g,x+87,y+26,m.rank_,6);

		//アニメーションの右の文字
	 int ofs=0;
	 if(frame_%6*2<6)
		ofs=1;
	 apdat_.DrawSeb(g,x+166,y+41,apdat_.resCom_.seb[33],apdat_.resCom_.img[200],ofs+3);
	 // The left sprite is drawn mirrored. The flip mode is reset straight away so later drawing is
	 // not mirrored.
	 g.SetFlipMode(Graphics.FLIP_H);

		//アニメーションの左の文字
	 apdat_.DrawSeb(g,x+14,y+41,apdat_.resCom_.seb[33],apdat_.resCom_.img[200],ofs+5);
	 g.SetFlipMode(Graphics.FLIP_NONE);

	 surface.GameView.AddTouch(g,32,223,131,apdat_.resCom_.seb[28],0,0xD0000|1
		,TouchOption.Create().Margin(30,50,30,30));

	 x=60;
	 y=141;
	 g.SetColor(SC_WINDOW_BLUE);
	 g.DrawString("販売価格",x,y,Graphics.HCENTER);
	 g.DrawString("味",x,y+19,Graphics.HCENTER);
	 g.DrawString("魅力",x,y+38,Graphics.HCENTER);
	 g.SetColor(SC_WINDOW_BLACK);

	 x2=x+140;
	 y2=y;
	 int grade=Menu.GetPriceGrade(m.GetMenuPrice());
	 apdat_.DrawSeb(g,x2,y2+12,apdat_.resCom_.seb[43],apdat_.resCom_.img[55],grade);
	 grade=Menu.GetMenuPGrade(p_data.study_pt_taste);
	 apdat_.DrawSeb(g,x2,y2+12+19,apdat_.resCom_.seb[43],apdat_.resCom_.img[55],grade);
	 grade=Menu.GetMenuPGrade(p_data.study_pt_charm);
	 apdat_.DrawSeb(g,x2,y2+12+38,apdat_.resCom_.seb[43],apdat_.resCom_.img[55],grade);

	 x2=x+95;
	 y2=y+19;
	 // The taste and charm points are kept scaled by 1000 and are shown as whole numbers.
	 apdat_.DrawNumImage(g,6,p_data.study_pt_taste/1000,x2,y2,0,4);
	 apdat_.DrawNumImage(g,6,p_data.study_pt_charm/1000,x2,y2+19,0,4);

	 x2=x+96;
	 y2=y;
	 if(Jp())
		{apdat_.DrawNumImageComma(g,6,m.GetMenuPrice(),x2-9,y2,0,1,4);
		 apdat_.DrawSeb(g,x2-9,y2,apdat_.resCom_.seb[6],apdat_.resCom_.img[13],12);
		}
	 else
		 apdat_.DrawMoney_en(g,6,m.GetMenuPrice(),x2-9+8,y2,0,0,4);
	}
else if(page_==1){
	 apdat_.DrawBox(g,14,71,134,186);
	 x=-2;y=11;
	 DrawGraph_menuElement(g,x,y,PlayerData.mdev_graphParam1
					,PlayerData.mdev_graphParam2,frame2_);
	 surface.GameView.AddTouch(g,32,19,129,apdat_.resCom_.seb[28],3,0xD0000
		,TouchOption.Create().Margin(50,30,30,30));

	 apdat_.DrawBox(g,136,71,227,186);
	 x=144;y=86;
	 int[] param=m.v_param_;
	 for(int i=0;i<8;i++)
		{y2=y+14*i;
		 apdat_.DrawSeb(g,x-2,y2
							,apdat_.resCom_.seb[57]
							,apdat_.resCom_.img[82]
							,i);
		 g.SetColor(SC_WINDOW_BLACK);
		 int color;
		 // Each value is coloured by how graph parameter 2 compares with parameter 1: colour 6
		 // when it is higher, 14 when equal and 12 when lower.
		 if(PlayerData.mdev_graphParam2[i]
			>PlayerData.mdev_graphParam1[i])
			color=6;
		 else if(PlayerData.mdev_graphParam2[i]
			==PlayerData.mdev_graphParam1[i])
			color=14;
		 else color=12;
		 apdat_.DrawNumImage(g,color,param[i],x+77,y2+1,0,4);
		 g.SetColor(Graphics.GetColorOfRGB(225,222,255));
		 g.DrawRect(x-6,y2-1,85,13);
		}
	}
	 y=202;
	 Draw_btmMsg(g,"了解",y-2);
	 apdat_.DrawEffectSubWin(g);
	}
 else if(type_==TYPE_CLERK_LIST)
	{apdat_.DrawWindow(g,230,192
		,0,"給料");
	 apdat_.DrawBox(g,13,65
		,228,199);
	 x=50;y=50;
	 // The list starts at scrollValue_, and each row is placed 16 pixels below the previous one,
	 // measured from that starting row.
	 for(int i=scrollValue_ ; i<((Vector<object>)ary1).Size() ; i++)
		{int pos_y=i-scrollValue_;
		 ClerkData cl=(ClerkData)((Vector<object>)ary1).ElementAt(i);

		 y2=y+16*pos_y;
		 g.SetColor(SC_WINDOW_BLACK);
		 g.DrawString(cl.name_,x+10,y2);
		 }
	}
 else if(type_==TYPE_REFORM)
	{//黒のアニメーション
	 // na is the full fade length: a fade-in, a wait, and a fade-out.
	 int na=FADE_TIME_V+FADE_TIME_WAIT
		   +FADE_TIME_V;

	 // Subtracting the graphics origin makes the fill cover the game view in screen coordinates,
	 // whatever translation is active.
	 x=0-g.GetOriginX();y=GameForm.VIEW_Y-g.GetOriginY();
	 int w=GameForm.VIEW_W;
	 int h=GameForm.VIEW_H;

	 if(frame_<=FADE_TIME_V)
		{int hosei=
	GameUtil.RateConvert(frame_,0,30,0,255,true);
	 if(hosei>0)
		{g.SetColor(Graphics.GetColorOfRGB(0,0,0,hosei));
		 g.FillRect(x,y,w,h);
		 g.SetRenderMode(Graphics.alNONE,255,0);
		}}
	 else if(frame_>=(na-FADE_TIME_V) && frame_<na)
		{
		 int hosei=
GameUtil.RateConvert(frame_,na-FADE_TIME_V,na,255,0,true);
	 if(hosei>0)
		{g.SetColor(Graphics.GetColorOfRGB(0,0,0,hosei));
		 g.FillRect(x,y,w,h);
		 g.SetRenderMode(Graphics.alNONE,255,0);
		}}
	 else
		{g.SetColor(Graphics.GetColorOfRGB(0,0,0));
		 g.FillRect(x,y,w,h);
		}}
 else if((type_==TYPE_STORE_NEWOPEN
		||type_==TYPE_STORE_MOVE
		||type_==TYPE_STORE_EXTEND)
		)
	{//黒のアニメーション
	 int na=FADE_TIME_V+FADE_TIME_WAIT
		   +FADE_TIME_V;

	 x=0-g.GetOriginX();y=GameForm.VIEW_Y-g.GetOriginY();
	 int w=GameForm.VIEW_W;
	 int h=GameForm.VIEW_H;

	 if(frame_<=FADE_TIME_V)
		{int hosei=
	GameUtil.RateConvert(frame_,0,30,0,255,true);
	 if(hosei>0)
		{g.SetColor(Graphics.GetColorOfRGB(0,0,0,hosei));
		 g.FillRect(x,y,w,h);
		 g.SetRenderMode(Graphics.alNONE,255,0);
		}}
	 else if(frame_>FADE_TIME_V && frame_<(na-FADE_TIME_V))
		{g.SetColor(Graphics.GetColorOfRGB(0,0,0));
		 g.FillRect(x,y,w,h);}
	 else if(frame_>=(na-FADE_TIME_V) && frame_<na)
		{
		 int hosei=
GameUtil.RateConvert(frame_,na-FADE_TIME_V,na,255,0,true);
	 if(hosei>0)
		{g.SetColor(Graphics.GetColorOfRGB(0,0,0,hosei));
		 g.FillRect(x,y,w,h);
		 g.SetRenderMode(Graphics.alNONE,255,0);
		}}
	}
 else if(type_==TYPE_MEDAL_GET)
	{
	}
 else if(type_==TYPE_CLERK_JOBOFFER)
	{ClerkData cl=(ClerkData)((Vector<object>)ary1).ElementAt(page_);
	 Job job=cl.job_;
	  #region
	 apdat_.DrawWindow(g,222,170,0,
		 LT("求人募集 <0>/<1>",(page_+1)+"\t"+((Vector<object>)ary1).Size()));

	 apdat_.DrawBox(g,34,104,212,126);
	 apdat_.DrawBox(g,15,128,224,187);

	 // The two arrow touches bob 0 to 3 pixels in opposite directions every 20 frames. Their touch
	 // ids are 16 and 18.
	 surface.GameView.AddTouch(g,1,49-frame_%20/5,54,apdat_.resCom_.seb[28],3,16);
	 surface.GameView.AddTouch(g,1,188+frame_%20/5,54,apdat_.resCom_.seb[28],0,18);

	 y=121;
	 g.SetColor(SC_WINDOW_BLACK);
	 g.DrawString(cl.name_,120,y,Graphics.HCENTER);
	 g.SetColor(SC_WINDOW_BLUE);
	 g.DrawString("タッチで交渉開始",120,202,Graphics.HCENTER);

	 y=112;
	 HumanManager.Draw_clerk(g,tempDisp_human
					,120,y
					,cl.id_,13,2
					,cl.jobInfo_,false,cl.job_,cl.sex_);

	 int[] values=cl.GetDispValue(job);
	 for(int i=0;i<4;i++)
		{
		 x2=21+(i%2)*99;
		 y2=144+(i/2)*21;
		 g.SetColor(Graphics.GetColorOfRGB(233,233,232));
		 g.DrawRect(x2,y2,91,16);
		 g.SetColor(Graphics.GetColorOfRGB(191,239,243));
		 g.FillRect(x2+1,y2+1,40,15);
		 g.SetColor(Graphics.GetColorOfRGB(233,233,232));
		 g.DrawLine(x2+1+40,y2,x2+1+40,y2+15,1);
		 g.SetColor(SC_WINDOW_BLUE);
		 g.DrawString(ClerkData.PARAM_STR[i],x2+1+20,y2+3,Graphics.HCENTER);

		 // Here all four bars use the 0..999 range, and the value is drawn as plain text.
		 int hosei=GameUtil.RateConvert(values[i],0,999,0,49,true);
		 g.SetColor(Graphics.GetColorOfRGB(133,214,81));
		 g.FillRect(x2+42,y2+1,hosei,15);
		 g.SetColor(Graphics.GetColorOfRGB(92,51,51));
		 g.DrawString(""+values[i],x2+68,y2+3,Graphics.HCENTER);
		}
	 #endregion
	}
 else if(type_==TYPE_PUMPKIN)
	{	//パンプキン商会
	 apdat_.DrawWindow(g,222,165,0,"パンプキン商会");

	 apdat_.DrawBox(g,16,75,224,177);
	 apdat_.DrawBox(g,16,178,224,200);

	 // The clip shows only a 16 by 18 part of the sprite as the window's title icon.
	 g.ClipRect(23,68,16,18,true);
	 apdat_.DrawSeb(g,31,95,apdat_.resCom_.seb[65],apdat_.resCom_.img[198],1);
	 g.PopClip();

	 //// 商品一覧
	 y=71;
	 g.SetColor(SC_WINDOW_BLACK);
	 if(Jp()){
	 g.DrawString("名称",51,y);
	 g.DrawString("残り",118,y);
	 g.DrawString("価格",179,y);}
	 else{
	 g.DrawString("名称",51,y);
	 g.DrawString("残り",118+20,y);
	 g.DrawString("価格",179+8,y);
	 }

	 x=20;
	 y=90;
		// Only rows scrollValue_ to scrollValue_+5 are drawn. Earlier rows are skipped, and the
		// loop stops at the seventh visible row.
		for(int i=0;i<((Vector<object>)p_data.pumpkin_sellItem).Size();i++)
		{
		 int pos_Y=i-scrollValue_;
		 if(pos_Y<0) continue;
		 else if(pos_Y>=6) break;

		 y2=y+16*pos_Y;

		 // Each entry holds a food id and the remaining count. A count of 0 shows the sold-out
		 // label in place of a number.
		 int[] ary=(int[])((Vector<object>)p_data.pumpkin_sellItem).ElementAt(i);
		 Food food=apdat_.food_[ary[0]];
		 g.DrawImage(apdat_.resCom_.img[111],x,y2
				,food.icon_%15*16,food.icon_/15*16,16,16);
		 if(i==select_)
		 {
		 g.SetColor(SC_WINDOW_SELECT);
		 g.FillRect(x+16,y2,183,16);
		 }
		 // Row touches use id 11 with the item index under the 0x20000 tag, in the same way as the
		 // skill slots.
		 surface.GameView.AddTouch(g,11,x+16,y2,183,16,0x20000|i,TouchOption.
			Create(16).
			Margin(10,10,0,0));

		 g.SetColor(SC_WINDOW_BLACK);
		 if(Jp())
			g.DrawString(food.name_,x+20,y2+2);
		 else
		 {PushFontSize(g,10);
			 g.DrawString(food.name_,x+20
				,y2+2+1);
			 BackFontSize(g);
}
		 if(ary[1]==0)
		 {	g.SetColor(SC_WINDOW_RED);
			 if(Jp())
				g.DrawString("品切れ",x+118+9,y2+2
					,Graphics.RIGHT);
		 else{
		 PushFontSize(g,10);
			 g.DrawString("品切れ",x+118+9-4+12,y2+2+1
					,Graphics.HCENTER);
BackFontSize(g);
}
		 }else{
		 if(Jp())
			apdat_.DrawNumImage(g,14,ary[1],x+118+9,y2+4,0,4);
else
			apdat_.DrawNumImage(g,14,ary[1],x+118+9+12,y2+4,0,4);
		 }

		 g.SetColor(SC_WINDOW_BLACK);

		 if(Jp()){
		 g.DrawString(YEN("円",food.price_),x+188+9,y2+2
				,Graphics.RIGHT);
		}else{
			 PushFontSize(g,10);

			 g.DrawString(YEN("円",food.price_),x+188+9,y2+2+1
				,Graphics.RIGHT);
BackFontSize(g);
}
		 // The marker appears for a food with state 0 that the player holds none of.
		 if(food.state_==0 && food.haveNum_==0)
			{
			 g.DrawImage(apdat_.resCom_.img[91],x-3,y2+6);
			}
		}

	 apdat_.DrawVerticalScroll2(g
		,225,87,4,103,scrollValue_
		,((Vector<object>)p_data.pumpkin_sellItem).Size()-1,6);

	 // The footer shows how many of the selected item the player holds. It needs select_ to be a
	 // valid index into pumpkin_sellItem.
	 int[] selAry=(int[])((Vector<object>)p_data.pumpkin_sellItem).ElementAt(select_);
	 Food selFood=apdat_.food_[selAry[0]];
	 y=196;
	 g.SetColor(SC_WINDOW_BLACK);

	 g.DrawString(LT("<0>個所持しています"
		,(long)selFood.haveNum_),120,y,Graphics.HCENTER);
	 DrawEnExplainNotes(g,null,selFood);
	}
 else if(type_==TYPE_RECIPE_GET)
	{	//タマゴサンド 作り方を獲得
	 apdat_.DrawWindow(g,222,140,0,"新規レシピ");

	 apdat_.DrawBox(g,12,87,228,172);

	 Recipe recipe=apdat_.recipe_[recipe_index];
	 Menu cookedM=apdat_.menu_[recipe.new_menu_];
	 Menu srcM=apdat_.menu_[recipe.menu_];
	 Food srcF=null,srcF2=null;
	 // A food id of -1 means the recipe has no food in that slot, and that ingredient row is left
	 // out.
	 if(recipe.foodA_!=-1)
		srcF=apdat_.food_[recipe.foodA_];
	 if(recipe.foodB_!=-1)
		srcF2=apdat_.food_[recipe.foodB_];

	 int hosei=1;
	 PushFontSize(g,10);
	 y=81;
	 string hyougen=LT("<0>の作り方",cookedM.name_);
	 // The 18-pixel icon allowance plus the text width is centred on x=120. For a width of 100,
	 // haba is 118, so the icon is drawn at x=61 and the text at x=79.
	 int haba=18+f_old.StringWidth(hyougen);
	 g.DrawImage(apdat_.resCom_.img[112],120-haba/2,y
		,cookedM.icon_%15*16,cookedM.icon_/15*16,16,16);

	 g.SetColor(SC_WINDOW_BLACK);
	 g.DrawString(hyougen
		,120-haba/2+16+2
		,y+2+hosei);
	 BackFontSize(g);

	 if(recipe.new_)
	 {if(Jp())
		g.DrawImage(apdat_.resCom_.img[91],28,y+3);
	  else
		g.DrawImage(apdat_.resCom_.img[91],120-haba/2-26,y+3);
	 }

	 x=31;
	 y=109;
	 for(int i=0;i<3;i++)
		 {
		y2=y+25*i;
		if(i==1)
			{
			if(srcF==null) continue;
			}
		else if(i==2)
			{if(srcF2==null) continue;}
		// Every ingredient row after the first gets a connector drawn 10 pixels above it, between
		// that row and the one before it.
		if(i!=0)
		{apdat_.DrawSeb(g,x+4,y2+15-25,apdat_.resCom_.seb[6],apdat_.resCom_.img[13],14);}

		 bool have=false;
		 if(i==0)
			{if(srcM.state_!=0) have=true;
			}
		 else if(i==1)
			{
			 int haveNum=srcF.haveNum_;
			 // Each selected-food slot holding this food adds one to the count. A held count of 0
			 // with one matching slot still counts as owned.
			 if(PlayerData.menuDev_selectFood[0]!=null && PlayerData.menuDev_selectFood[0].id_==srcF.id_) haveNum++;
			 if(PlayerData.menuDev_selectFood[1]!=null && PlayerData.menuDev_selectFood[1].id_==srcF.id_) haveNum++;
			 if(haveNum>0) have=true;
			}
		 else if(i==2)
			{
			 int haveNum=srcF2.haveNum_;
			 if(PlayerData.menuDev_selectFood[0]!=null && PlayerData.menuDev_selectFood[0].id_==srcF2.id_) haveNum++;
			 if(PlayerData.menuDev_selectFood[1]!=null && PlayerData.menuDev_selectFood[1].id_==srcF2.id_) haveNum++;
			 if(haveNum>0) have=true;
			}

		 if(i==0)
			g.DrawImage(apdat_.resCom_.img[112],x,y2,srcM.icon_%15*16,srcM.icon_/15*16,16,16);
		 else if(i==1)
			g.DrawImage(apdat_.resCom_.img[111],x,y2,srcF.icon_%15*16,srcF.icon_/15*16,16,16);
		 else if(i==2)
			g.DrawImage(apdat_.resCom_.img[111],x,y2,srcF2.icon_%15*16,srcF2.icon_/15*16,16,16);

		 if(have) g.SetColor(SC_WINDOW_BLUE);
		 else g.SetColor(SC_WINDOW_GRAY);
		 if(i==0)
			g.DrawString(srcM.name_,x+16+2,y2+2);
		 else if(i==1)
			g.DrawString(srcF.name_,x+16+2,y2+2);
		 else if(i==2)
			g.DrawString(srcF2.name_,x+16+2,y2+2);

		 if(have)
		 {g.SetColor(SC_WINDOW_BLUE);
		 g.DrawString("もってる",x+152,y2+2,Graphics.HCENTER);
		 }
		 else
		 {g.SetColor(SC_WINDOW_RED);
		 g.DrawString("もってない",x+152,y2+2,Graphics.HCENTER);
		 }
		 }

	 y=187;
	 Draw_btmMsg(g,"了解",y-2);
	}
 else
	{	_draw3(g);	}
	}
}



}
