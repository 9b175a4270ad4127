/*
 * Runs a new game with guests frame by frame and follows one guest of store 0 from its seat to its
 * leaving, checking the money, the month's income and guest count, store 0's dish queue and the
 * guest's store rating. RunUntil is the shared loop: it steps one frame at a time until its
 * condition holds or the cap is hit, closing the nightly report whenever it is on top so the clock
 * keeps running. WaitForOrderWindow builds on it and returns the first human of store 0's guest
 * list, the one whose dish the player picks.
 */
using System;
using data;
using game;
using Xunit;

namespace Game.Tests
{
	/// <summary>Guests come to the store, order, eat, pay, rate it and leave.</summary>
	public class GuestTests
	{
		private const int OK = GameDriver.OK, DOWN = GameDriver.DOWN, SOFT2 = GameDriver.SOFT2;

		/// <summary>Runs frames until done (at most max); the nightly report (83) is closed as it opens.</summary>
		private static void RunUntil(GameDriver d, Func<bool> done, int max = 1000)
		{
			// After max frames a false condition just returns; callers assert afterwards, so a
			// timeout shows as a failed assertion.
			for (int i = 0; i < max && !done(); i++)
			{
				if (d.TopType() == form.SubForm.TYPE_STORE_REPORT)
				{
					d.Press(OK);
				}
				d.Wait(1);
			}
		}

		/// <summary>Lets the game run until window 79 (the dish of an unrated guest) opens.</summary>
		private static Human WaitForOrderWindow(GameDriver d)
		{
			RunUntil(d, () => d.TopType() == form.SubForm.TYPE_GUESTOLDER_MENUSELECT);
			Assert.Equal(form.SubForm.TYPE_GUESTOLDER_MENUSELECT, d.TopType());
			Assert.True(d.Shows("1号店"));
			return (Human)d.App().hm.GetHumans_s(0).ElementAt(0);
		}

		[Fact]
		public void AGuestIsSeatedServedAndPaysTheDishTheyChose()
		{
			GameDriver d = new GameDriver().NewGame(guests: true);
			PlayerData p = PlayerData.GetInstance();
			int month = d.App().save_.ints[2];
			long money = d.App().save_.lngs[0];
			Human h = WaitForOrderWindow(d);
			// On arrival the guest is counted for the month and set as its table's customer.
			Assert.Equal(1, p.player_restComeNum[0][month]);
			Assert.Same(h, h.use_tableSetMath.using_customer);

			Menu dish = d.App().menu_[p.now_store[0].menu_set[0]];
			d.Press(DOWN).Press(OK);                 // the first dish of the set: 「…でよろしいですか」
			Assert.True(d.Shows(dish.name_));
			d.Press(OK);                             // はい
			Assert.IsType<form.GameForm>(d.Top());
			// Confirming the dish raises the guest's rating above 0 and puts one entry in store
			// 0's dish queue.
			Assert.True(d.App().guest_[h.data_index].storeEva_highScore > 0);
			Assert.Equal(1, d.App().hm.dishs[0].Size());

			// After eating the guest leaves: the money grows by exactly the dish price, the same
			// sum is the month's income index 0, and the queue and table are freed.
			RunUntil(d, () => d.App().hm.GetHumans_s(0).Size() == 0);
			Assert.Equal(money + dish.GetMenuPrice(), d.App().save_.lngs[0]);
			Assert.Equal(dish.GetMenuPrice(), p.player_income[0][0][month][0]);
			Assert.Equal(0, d.App().hm.dishs[0].Size());
			Assert.Null(h.use_tableSetMath);
		}

		[Fact]
		public void AGuestWhoseDishIsDeclinedLeavesWithoutPaying()
		{
			GameDriver d = new GameDriver().NewGame(guests: true);
			long money = d.App().save_.lngs[0];
			Human h = WaitForOrderWindow(d);
			// The table is kept here, as the guest's own reference is null once it leaves.
			SetMath table = h.use_tableSetMath;
			d.Press(SOFT2);                          // ﾒﾆｭｰを選択しないで戻る
			Assert.True(d.Shows("ﾒﾆｭｰを選択しないで"));
			d.Press(OK);
			Assert.Null(table.using_customer);
			// The declined guest stays LEAVE_TIME frames; five more cover the leaving, after which
			// nothing was paid and the rating is still 0.
			d.Wait(HumanManager.LEAVE_TIME + 5);
			Assert.Equal(0, d.App().hm.GetHumans_s(0).Size());
			Assert.Equal(money, d.App().save_.lngs[0]);
			Assert.Equal(0, d.App().guest_[h.data_index].storeEva_highScore);
		}

		[Fact]
		public void ARatedGuestOrdersTheDishThatSuitsThemAndTheClerksGainExp()
		{
			GameDriver d = new GameDriver().NewGame(guests: true);
			PlayerData p = PlayerData.GetInstance();
			// Every guest gets rating 1, so the guest orders by itself and no dish window opens.
			foreach (Guest g in d.App().guest_)
			{
				g.storeEva_highScore = 1;
			}
			ClerkData cook = d.App().clerkData_[Array.Find(p.now_store[0].clerk_kitchen, c => c != -1)];
			int need = 0;
			// Sums exp_lv_ from the current level to LV_MAX; e.g. two levels left needing 10 and
			// 20 give need 30, and exp set to 30 - SERVE_EXP leaves the cook one serving short of
			// mastering.
			for (int lv = cook.job_lv_[cook.job_.id_]; lv < Job.LV_MAX; lv++)
			{
				need += cook.job_.exp_lv_[lv];
			}
			cook.job_exp_[cook.job_.id_] = need - HumanManager.SERVE_EXP;

			// guests is the live vector, so the condition sees new arrivals without fetching the
			// list again.
			java.util.Vector guests = d.App().hm.GetHumans_s(0);
			RunUntil(d, () => guests.Size() > 0 && ((Human)guests.ElementAt(0)).older_menu.Size() > 0);
			Human h = (Human)guests.ElementAt(0);
			Assert.IsType<form.GameForm>(d.Top());
			Guest guest = d.App().guest_[h.data_index];
			// best is the highest Score over the set dishes, empty slots skipped; the first order
			// must reach it, and a tie lets another dish with that score pass.
			int best = -1, chosen = ((int[])h.older_menu.ElementAt(0))[0];
			foreach (int id in p.now_store[0].menu_set)
			{
				if (id != form.SubForm.MENUSET_TOPINDEX && Score(d.App().menu_[id], guest) > best)
				{
					best = Score(d.App().menu_[id], guest);
				}
			}
			Assert.Equal(best, Score(d.App().menu_[chosen], guest));

			// Served and paid: the cook masters the job and 68 opens.
			RunUntil(d, () => d.TopType() == form.SubForm.TYPE_JOB_MASTER, 400);
			Assert.Equal(form.SubForm.TYPE_JOB_MASTER, d.TopType());
			Assert.Equal(Job.LV_MAX, cook.job_lv_[cook.job_.id_]);
			Assert.True(guest.storeEva_highScore > 1);
		}

		/// <summary>
		/// The dish's element values times the guest's element weights, summed; e.g. values 2 and 3
		/// with weights 1 and 4 give 14.
		/// </summary>
		private static int Score(Menu m, Guest g)
		{
			int s = 0;
			for (int e = 0; e < Menu.ELEMENT_NUM; e++)
			{
				s += m.v_param_[e] * g.w_element_[e];
			}
			return s;
		}

		[Fact]
		public void AStoreWithoutADishGetsNoGuestAndSaysSoOnce()
		{
			GameDriver d = new GameDriver().NewGame(guests: true);
			Store store = PlayerData.GetInstance().now_store[0];
			for (int i = 0; i < store.menu_set.Length; i++)
			{
				store.menu_set[i] = form.SubForm.MENUSET_TOPINDEX;
			}
			d.Wait(10);
			Assert.True(d.Shows("ﾒﾆｭｰがセットされていません。"));
			// The condition is never true, so all 1000 frames run: the notice goes away and no
			// guest comes.
			RunUntil(d, () => false);
			Assert.False(d.Shows("ﾒﾆｭｰがセットされていません。"));
			Assert.Equal(0, d.App().hm.GetHumans_s(0).Size());
		}

		[Fact]
		public void TappingAGuestOrAClerkOpensTheirCard()
		{
			GameDriver d = new GameDriver().NewGame(guests: true);
			Human h = WaitForOrderWindow(d);
			d.Press(SOFT2).Press(OK);                // decline: the guest stays until LEAVE_TIME
			// The high 16 bits hold 40 or 41 and the low 16 an index: 40 with 0 opens the seated
			// guest's card, 41 with a clerk's data index opens that clerk's.
			surface.GameView.SetTouchValue((40 << 16) | 0);
			d.Wait(2);
			Assert.Equal(form.SubForm.TYPE_GUEST_INFO, d.TopType());
			Assert.True(d.Shows(d.App().guest_[h.data_index].name_));
			d.Press(OK);
			Assert.IsType<form.GameForm>(d.Top());
			int clerk = ((Human)d.App().hm.GetClerks_s(0).ElementAt(0)).data_index;
			surface.GameView.SetTouchValue((41 << 16) | clerk);
			d.Wait(2);
			Assert.Equal(form.SubForm.TYPE_CLERK_INFO_FROM_MAIN, d.TopType());
			Assert.True(d.Shows(d.App().clerkData_[clerk].name_));
		}
	}
}
