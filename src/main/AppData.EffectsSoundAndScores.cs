/*
 * Draws, ages and removes short-lived screen effects kept in two lists, effect_ and
 * effect_subWin_, where each entry is an int array whose slot 0 is its type and the other slots
 * mean different things per type. DrawEffect and DrawEffectSubWin read the entries and draw each
 * type. UpdateEffect and UpdateEffectSubWin advance each entry's counters and drop it when its
 * lifetime ends. RemoveEffect and RemoveEffectSubWin drop entries by type. Type filters are bit
 * masks where bit n selects type n, and the drawing code reuses the shared screen_pos and
 * camera_pos arrays for every entry. Sound playback, season lookup, HTTP error text, news dialogs,
 * score slots and save-data sending helpers follow.
 */
using form;
using kairo.unity.form;
using kairo.unity.io;
using kairo.unity.m3d4.util3d;
using kairo.unity.ui;
using kairo.unity.util;
using main;
using java.io;
using java.lang;
using java.util;
using data;
using game;
namespace main
{
    public partial class AppData
{
	/// <summary>
	/// Walks effect_ in order and dispatches on slot 0. Most branches turn a screen position into
	/// camera space through the shared screen_pos and camera_pos arrays, then skip the entry when
	/// its box misses the view rectangle.
	/// </summary>
	public void DrawEffect(Graphics g, int flg_draw)  {
		int now_index = GetNowStoreIndex();
		for (int i = 0; i < effect_.Size(); i++)  {
			int[] @param = (int[])effect_.ElementAt(i);
			// With EFF_FLG_GAME set, only entries whose slot 1 equals the current store index are
			// drawn. Without that flag, entries from every index pass this test.
			if (BitUtil.Check(flg_draw, EFF_FLG_GAME))  {
				if (@param [1] != now_index)  {
					continue;
				}
			}
			// Bit n of flg_draw enables type n. For example, flg_draw 5 (binary 101) draws only
			// types 0 and 2.
			if (!BitUtil.Check(flg_draw, 1 << @param [0]))  {
				continue;
			}
			// Type 0 uses slot 5 as its age, where a negative value means not started yet. Slots 2
			// and 3 hold the base screen position, and slot 4 holds the amount shown. The row
			// EFPOS_DATA[0][age] adds a per-frame offset, so the motion path comes from the table.
			if (@param [0] == 0)  {
				if (@param [5] < 0)  {
					continue;
				}
				screen_pos [0] = (@param [2] + EFPOS_DATA[@param [0]][@param [5]][0]);
				screen_pos [1] = (@param [3] + EFPOS_DATA[@param [0]][@param [5]][1]);
				Camera.ConvertScreenToCamera(screen_pos, camera_pos);
				// The test box is 48 by 25, centred on x and lying above the point.
				if (!GameUtil.ChRectHitRect(camera_pos[0] - 24, camera_pos[1] - 25, 48, 25, GameForm.VIEW_X, GameForm.VIEW_Y, GameForm.VIEW_W, GameForm.VIEW_H, false))  {
					continue;
				}
				// Non-Japanese builds draw through DrawMoney_en. Japanese builds draw one sprite
				// frame per character below.
				if (!MyFormBase.Jp())  {
					DrawMoney_en(g, 6, @param [4], camera_pos[0], camera_pos[1], 0, 0, 2);
				} else {
					int ammari_length = -1;
					// 極小数表現なし、それで終わらせる
					int ammari_length_draw = 0;
					if (ammari_length != -1)  {
						ammari_length_draw = ammari_length + 2 + (ammari_length + 2) / 3;
					}
					// The width counts 9 for the leading frame plus 8 per digit of the raw value
					// and is used only for centring. For example, 123000 gives 9 + 48 = 57, so
					// draw_x is x - 28. Commas add no width because they overlap the digits.
					int width = 9;
					width += StringEx.Length(JString.ValueOf(@param [4])) * 8;
					int draw_x = camera_pos[0] - width / 2;
					int draw_y = camera_pos[1];
					string comma = CommaSeparate(@param [4]); // 123,000(カンマ有。区切りなし)
					comma = StringEx.SubstringJ(comma, 0, StringEx.Length(comma) - ammari_length_draw); // 123,000
					// Frame 11 goes at the left edge, and the digits start 9 pixels to its right.
					resCom_.seb[6].DrawFrame(g, draw_x, draw_y, resCom_.img, 11, -1);
					draw_x += 9;
					bool comma_dw = false;
					for (int comma_i = 0; comma_i < StringEx.Length(comma); comma_i++)  {
						char comma_c = StringEx.CharAt(comma, comma_i);
						// A comma does not move x. It only sets a flag so frame 10 is drawn 2
						// pixels left of the next digit. For example, in "1,000" the first 0 lands
						// at x+8 and the comma mark at x+6.
						if (comma_c == ',')  {
							comma_dw = true;
						} else {
							// Subtracting '0' maps the characters '0' to '9' onto frames 0 to 9.
							resCom_.seb[6].DrawFrame(g, draw_x, draw_y, resCom_.img, comma_c - '0', -1);
							if (comma_dw)  {
								resCom_.seb[6].DrawFrame(g, draw_x - 2, draw_y, resCom_.img, 10, -1);
								comma_dw = false;
							}
							draw_x += 8;
						}
					}
				}
			} else {
				// Type 1 follows the same table row 0 with slot 5 as its age, but prints slot 4 as
				// plain text and has no view test.
				if (@param [0] == 1)  {
					if (@param [5] < 0)  {
						continue;
					}
					screen_pos [0] = (@param [2] + EFPOS_DATA[0][@param [5]][0]);
					screen_pos [1] = (@param [3] + EFPOS_DATA[0][@param [5]][1]);
					Camera.ConvertScreenToCamera(screen_pos, camera_pos);
					g.DrawString(string.Empty + @param [4], camera_pos[0], camera_pos[1]);
				} else {
					// Type 2 is a balloon that follows a human. Slot 2 is its age, where negative
					// means delayed. Slot 4 chooses GetHumanFromId when it is 0 and GetClerkFromId
					// otherwise, with slots 1 and 8 as arguments. Because the human's screen_pos
					// is read every frame, the balloon moves with them.
					if (@param [0] == 2)  {
						if (@param [2] < 0)  {
							continue;
						}
						Human temp_human = null;
						if (@param [4] == 0)  {
							temp_human = hm.GetHumanFromId(@param [1], @param [8]);
						} else {
							temp_human = hm.GetClerkFromId(@param [1], @param [8]);
						}
						if (temp_human == null)  {
							continue;
						}
						screen_pos [0] = temp_human.screen_pos[0];
						screen_pos [1] = (temp_human.screen_pos[1] + EFF_HUMANFUKIDASHI_INIY);
						Camera.ConvertScreenToCamera(screen_pos, camera_pos);
						if (!GameUtil.ChRectHitRect(camera_pos[0] - 36, camera_pos[1] - 12, 72, 21, GameForm.VIEW_X, GameForm.VIEW_Y, GameForm.VIEW_W, GameForm.VIEW_H, false))  {
							continue;
						}
						// The text is fukiMessage[slot 5][slot 6], passed through Language.LT and
						// trimmed. Groups 16 and 23 use a different text colour.
						string ms = Language.LT(fukiMessage[@param [5]][@param [6]], string.Empty).Trim();
						Balloon balloon = new Balloon(ms, -15972869);
						if (@param [5] == 16 || @param [5] == 23)  {
							balloon.TextColor = -51144;
						}
						balloon.Draw(g, camera_pos[0] + 2, camera_pos[1] + 15);
					} else {
						// Type 3 is a marker above a human with a number and a bar. RateConvert
						// receives the age, the window from EFF_STOREEVA_TIME1 to TIME1 + TIME2,
						// and the range from slot 4 to slot 5.
						if (@param [0] == 3)  {
							if (@param [2] < 0)  {
								continue;
							}
							Human temp_human = hm.GetHumanFromId(@param [1], @param [3]);
							if (temp_human == null)  {
								continue;
							}
							screen_pos [0] = temp_human.screen_pos[0];
							screen_pos [1] = (temp_human.screen_pos[1] + PlayerData.EFF_STOREEVA_INITY);
							Camera.ConvertScreenToCamera(screen_pos, camera_pos);
							if (!GameUtil.ChRectHitRect(camera_pos[0] - 24, camera_pos[1] - 25, 48, 25, GameForm.VIEW_X, GameForm.VIEW_Y, GameForm.VIEW_W, GameForm.VIEW_H, false))  {
								continue;
							}
							DrawSeb(g, camera_pos[0], camera_pos[1], resCom_.seb[42], resCom_.img[53], 0);
							int hos_perc = GameUtil.RateConvert(@param [2], PlayerData.EFF_STOREEVA_TIME1, PlayerData.EFF_STOREEVA_TIME1 + PlayerData.EFF_STOREEVA_TIME2, @param [4], @param [5], true);
							// A value below 100 is drawn as a number. Exactly 100 draws frame 12
							// of seb 11 instead, shifted 16 pixels left. A value above 100 draws
							// no label.
							if (hos_perc < 100)  {
								DrawNumImage(g, 11, hos_perc, camera_pos[0] + 8, camera_pos[1] - 21, 0, 4);
							} else {
								if (hos_perc == 100)  {
									DrawSeb(g, camera_pos[0] + 8 - 16, camera_pos[1] - 21, resCom_.seb[11], resCom_.img[18], 12);
								}
							}
							// The bar width comes from the percentage mapped onto 0 to 40 and is
							// cut from image 53 at source (4, 31), 2 pixels tall.
							int hyo_w = GameUtil.RateConvert(hos_perc, 0, 100, 0, 40, true);
							g.DrawImage(resCom_.img[53], camera_pos[0] - 20, camera_pos[1] - 9, 4, 31, hyo_w, 2);
						} else {
							// Type 4 uses slot 2 as its age and slot 3 as the last frame of
							// motion. UpdateEffect removes it at slot 3 + slot 4, so capping
							// lim_count holds the label still for the final slot 4 frames. Slot 7
							// is the clerk id and slot 8 is the number drawn.
							if (@param [0] == 4)  {
								if (@param [2] < 0)  {
									continue;
								}
								Human temp_human = hm.GetClerkFromId(@param [1], @param [7]);
								if (temp_human == null)  {
									continue;
								}
								screen_pos [0] = temp_human.screen_pos[0];
								screen_pos [1] = (temp_human.screen_pos[1] + PlayerData.EFF_EXP_INITY);
								Camera.ConvertScreenToCamera(screen_pos, camera_pos);
								if (!GameUtil.ChRectHitRect(camera_pos[0] - 24, camera_pos[1] - 25, 48, 25, GameForm.VIEW_X, GameForm.VIEW_Y, GameForm.VIEW_W, GameForm.VIEW_H, false))  {
									continue;
								}
								int lim_count = @param [2];
								if (lim_count > @param [3])  {
									lim_count = @param [3];
								}
								// Displacement after n frames is start speed slot 5 times n, plus
								// acceleration slot 6 times n(n+1)/2, in fixed point (x1000).
								// Example: speed 3, accel 1, n 4 gives 12 + 10 = 22.
								int hos_wa = @param [5] * lim_count + @param [6] * lim_count * (lim_count + 1) / 2;
								// For zh-CN the label is bold text at font size 8, and the earlier
								// size is put back afterwards so later text is unaffected. Other
								// languages draw image 54.
								if (Language.GetLanguageCode() == "zh-CN")  {
									Font f = new Font();
									int defaultsize = f.GetSize();
									f.SetSize(8, true);
									g.SetFont(f);
									g.SetColor(0, 247, 154);
									g.DrawStringBold("经验值", camera_pos[0] - 14 - 10, camera_pos[1] - 8 + hos_wa / 1000 - 3, -16777216);
									f.SetSize(defaultsize, true);
									g.SetFont(f);
								} else {
									g.DrawImage(resCom_.img[54], camera_pos[0] - 14, camera_pos[1] - 8 + hos_wa / 1000);
								}
								DrawNumImage(g, 10, @param [8], camera_pos[0], camera_pos[1] - 10 + hos_wa / 1000);
							} else {
								// Type 5 moves like type 4. Its frame alternates every 6 frames by
								// age: age 7 gives 7 % 12 / 6 = 1, and age 13 gives 1 / 6 = 0.
								if (@param [0] == 5)  {
									if (@param [2] < 0)  {
										continue;
									}
									Human temp_human = hm.GetClerkFromId(@param [1], @param [7]);
									if (temp_human == null)  {
										continue;
									}
									screen_pos [0] = temp_human.screen_pos[0];
									screen_pos [1] = (temp_human.screen_pos[1] + PlayerData.EFF_LVUP_INITY);
									Camera.ConvertScreenToCamera(screen_pos, camera_pos);
									if (!GameUtil.ChRectHitRect(camera_pos[0] - 15, camera_pos[1] - 15, 39, 15, GameForm.VIEW_X, GameForm.VIEW_Y, GameForm.VIEW_W, GameForm.VIEW_H, false))  {
										continue;
									}
									int lim_count = @param [2];
									if (lim_count > @param [3])  {
										lim_count = @param [3];
									}
									int hos_wa = @param [5] * lim_count + @param [6] * lim_count * (lim_count + 1) / 2;
									int lvup_menuIndex = @param [2] % 12 / 6;
									DrawSeb(g, camera_pos[0], camera_pos[1] + hos_wa / 1000, resCom_.seb[58], resCom_.img[71], lvup_menuIndex);
								} else {
									// Type 6 is a gauge over a clerk with a width of 1 + 3 ×
									// energy. For example, energy 4 gives 13 pixels, starting 6
									// pixels left of centre.
									if (@param [0] == 6)  {
										if (@param [2] < 0)  {
											continue;
										}
										Human temp_human = hm.GetClerkFromId(@param [1], @param [3]);
										if (temp_human == null)  {
											continue;
										}
										screen_pos [0] = temp_human.screen_pos[0];
										screen_pos [1] = (temp_human.screen_pos[1] + PlayerData.EFF_GETENE_INITY);
										Camera.ConvertScreenToCamera(screen_pos, camera_pos);
										if (!GameUtil.ChRectHitRect(camera_pos[0] - 16, camera_pos[1] - 5, 31, 5, GameForm.VIEW_X, GameForm.VIEW_Y, GameForm.VIEW_W, GameForm.VIEW_H, false))  {
											continue;
										}
										ClerkData temp_clerkData = clerkData_[temp_human.data_index];
										int temp_energy = temp_clerkData.p_energy_;
										int temp_energy_w = 1 + temp_energy * 3;
										g.DrawImage(resCom_.img[50], camera_pos[0] - temp_energy_w / 2, camera_pos[1], 0, 0, temp_energy_w, 5);
										// RateConvert maps the age over the TIME1 to TIME1 + TIME2
										// window onto slot 4 - 1 to slot 4. A negative result
										// skips the fill. Each filled unit is 3 pixels wide.
										int hyo_w = GameUtil.RateConvert(@param [2], PlayerData.EFF_GETENE_TIME1, PlayerData.EFF_GETENE_TIME1 + PlayerData.EFF_GETENE_TIME2, @param [4] - 1, @param [4], true);
										if (hyo_w < 0)  {
											continue;
										}
										int hos_wa = 0;
										// Inside that window, count starts at 0 at TIME1. A 3 by 3
										// piece at the fill's right end is then drawn offset by
										// the slot 5 and slot 6 motion. Outside the window only
										// the fill is drawn.
										if (@param [2] >= PlayerData.EFF_GETENE_TIME1 && @param [2] < PlayerData.EFF_GETENE_TIME1 + PlayerData.EFF_GETENE_TIME2)  {
											int count = Clamp(@param [2], PlayerData.EFF_GETENE_TIME1, PlayerData.EFF_GETENE_TIME1 + PlayerData.EFF_GETENE_TIME2) - PlayerData.EFF_GETENE_TIME1;
											hos_wa = 0 + @param [5] * count + @param [6] * count * (count + 1) / 2;
											g.DrawImage(resCom_.img[50], camera_pos[0] - temp_energy_w / 2 + 1, camera_pos[1] + 1, 1, 5, hyo_w * 3, 3);
											g.DrawImage(resCom_.img[50], camera_pos[0] - temp_energy_w / 2 + 1 + hyo_w * 3, camera_pos[1] + 1 + hos_wa / 1000, 1 + hyo_w * 3, 5, 3, 3);
										} else {
											g.DrawImage(resCom_.img[50], camera_pos[0] - temp_energy_w / 2 + 1, camera_pos[1] + 1, 1, 5, hyo_w * 3, 3);
										}
										g.SetColor(Graphics.GetColorOfRGB(47, 103, 19));
										// A 5-pixel line marks 1 pixel inside the gauge's right
										// edge.
										g.DrawLine(camera_pos[0] - temp_energy_w / 2 + temp_energy_w - 1, camera_pos[1], camera_pos[0] - temp_energy_w / 2 + temp_energy_w - 1, camera_pos[1] + 4, 1);
									} else {
										// Types 7 to 9 are drawn at absolute coordinates with no
										// camera conversion or view test, using slot 9 as the
										// frame.
										if (@param [0] == 7 || @param [0] == 8 || @param [0] == 9)  {
											if (@param [2] < 0)  {
												continue;
											}
											// Types 7-9 keep their position in fixed point (x1000)
											// in slots 4 and 5.
											DrawSeb(g, @param [4] / 1000, @param [5] / 1000, resCom_.seb[40], resCom_.img[125], @param [9]);
											// When slot 10 is positive it is drawn in number style
											// 6. Otherwise its negation is drawn in style 4, so
											// zero takes the style 4 path.
											if (@param [0] == 8 && @param [9] <= 2)  {
												if (@param [10] > 0)  {
													DrawNumImage(g, 6, @param [10], @param [4] / 1000, @param [5] / 1000);
												} else {
													DrawNumImage(g, 4, -@param [10], @param [4] / 1000, @param [5] / 1000);
												}
											}
										} else {
											// Type 10 shows slot 9 at slots 5 and 6, divided by
											// 1000, with the same sign split as type 8.
											if (@param [0] == 10)  {
												if (@param [2] < 0)  {
													continue;
												}
												if (@param [9] > 0)  {
													DrawNumImage(g, 6, @param [9], @param [5] / 1000, @param [6] / 1000);
												} else {
													DrawNumImage(g, 4, -@param [9], @param [5] / 1000, @param [6] / 1000);
												}
											} else {
												// Type 11 is a bar tied to PlayerData.kitchen_clerk.
												// Its x comes from the clerk's pos divided by
												// Camera.POS_UNIT. Its y is fixed near the bottom of
												// the view, or set to 240 when isSoftLabelSpaceShort
												// returns true.
												if (@param [0] == 11)  {
													Human tempHuman_k = PlayerData.kitchen_clerk;
													int movie_center_x = (GameForm.VIEW_X + GameForm.VIEW_W) / 2 - 120;
													int draw_x = tempHuman_k.pos.x_ / Camera.POS_UNIT + movie_center_x;
													int draw_y = GameForm.VIEW_Y + GameForm.VIEW_H - 3 - EFF_HUMANFUKIDASHI_INIY - 18 + 8;
													if (isSoftLabelSpaceShort())  {
														draw_x = tempHuman_k.pos.x_ / Camera.POS_UNIT;
														draw_y = 240;
													}
													if (@param [2] < 0)  {
														continue;
													}
													int movie_sizex = @param [6];
													// Slot 6 is the bar width. Widths up to 60 are one
													// slice centred on source x 36. Wider bars are tiled
													// from source x 6 in slices capped at 27, so 70
													// becomes 27, 27 and 16, followed by a 5-pixel
													// centre piece.
													if (movie_sizex <= 60)  {
														g.DrawImage(resCom_.img[37], draw_x - movie_sizex / 2, draw_y, 3 * 12 - movie_sizex / 2, 0, movie_sizex, 1 * 21);
													} else {
														int tempmovie_sizex = movie_sizex;
														int movieBeginX = draw_x - movie_sizex / 2;
														while (true)  {
															int take = ClampMax(27, tempmovie_sizex);
															g.DrawImage(resCom_.img[37], movieBeginX, draw_y, 6, 0, take, 1 * 21);
															movieBeginX += take;
															tempmovie_sizex -= take;
															if (tempmovie_sizex <= 0)  {
																break;
															}
														}
														g.DrawImage(resCom_.img[37], draw_x - 2, draw_y, 3 * 11, 0, 5, 1 * 21);
													}
													// End caps come from seb 23: frame 0 sits 6 pixels
													// left of the bar and frame 1 at its right edge.
													DrawSeb(g, draw_x - movie_sizex / 2 - 6, draw_y, resCom_.seb[23], resCom_.img[37], 0);
													DrawSeb(g, draw_x + movie_sizex / 2, draw_y, resCom_.seb[23], resCom_.img[37], 1);
													g.SetColor(Graphics.GetColorOfRGB(0, 0, 0));
													// The text is Human.ef_fukiMessage[slot 4][slot 5],
													// drawn in black 3 pixels below the bar top.
													g.DrawString(string.Empty + Human.ef_fukiMessage[@param [4]][@param [5]], draw_x, draw_y + 3, 2);
												} else {
													// Types 12 and 13 hand the whole array to
													// frmMiniGame_. No age check is made here.
													if (@param [0] == 12)  {
														frmMiniGame_.DrawEffect_fukidashi(g, @param);
													} else {
														if (@param [0] == 13)  {
															frmMiniGame_.DrawEffect_bonusPt(g, @param);
														} else {
															// Type 14 is placed at the first kitanime_pos[5]
															// entry of map slot 1, converted from global
															// coordinates. Its frame is age × 4 / slot 3, passed
															// through ClampMax with 3. For example, age 5 of 20
															// gives 1.
															if (@param [0] == 14)  {
																if (@param [2] < 0)  {
																	continue;
																}
																Map workMap = GetMaps()[@param [1]];
																Vector3D item = (Vector3D)workMap.kitanime_pos[5].ElementAt(0);
																Camera.ConvertGlobalToCamera(item, camera_pos);
																int kitasirusi_menu = ClampMax(@param [2] * 4 / @param [3], 3);
																DrawSeb(g, camera_pos[0] + 3, camera_pos[1] - 8, resCom_.seb[51], resCom_.img[64], kitasirusi_menu);
															} else {
																if (@param [0] == 15)  {
																	if (@param [2] < 0)  {
																		continue;
																	}
																	// Type 15 draws image 66 offset 18 left and 20 down
																	// from slots 4 and 5.
																	screen_pos[0] = @param[4] - 18;
																	screen_pos[1] = @param[5] + 20;
																	Camera.ConvertScreenToCamera(screen_pos, camera_pos);
																	g.DrawImage(resCom_.img[66], camera_pos[0], camera_pos[1]);
																} else {
																	if (@param [0] == 16)  {
																		if (@param [2] < 0)  {
																			continue;
																		}
																		screen_pos[0] = @param [4];
																		screen_pos[1] = @param [5];
																		Camera.ConvertScreenToCamera(screen_pos, camera_pos);
																		// The lifetime is split into thirds. With slot 3 at
																		// 30, ages 0 to 9 give frame 0, 10 to 19 give 1, and
																		// 20 to 29 give 2. When slot 3 is 10, age 9 gives 9
																		// / 3 = 3, and the cap turns it into 2.
																		int anim = @param [2] / (@param [3] / 3);
																		if (anim >= 3)  {
																			anim = 2;
																		}
																		DrawSeb(g, camera_pos[0], camera_pos[1], resCom_.seb[67], resCom_.img[RESCOM_IMG_EF_DORON], anim);
																	} else {
																		if (@param [0] == 17)  {
																			if (@param [2] < 0)  {
																				continue;
																			}
																			screen_pos[0] = @param[4];
																			screen_pos[1] = @param[5];
																			Camera.ConvertScreenToCamera(screen_pos, camera_pos);
																			int anim = @param [2] / (@param [3] / 2);
																			if (anim >= 2)  {
																				anim = 1;
																			}
																			// Type 17 uses two halves of its life. The first
																			// half shows frame 3 and the second shows frame 0.
																			DrawSeb(g, camera_pos[0], camera_pos[1], resCom_.seb[67], resCom_.img[RESCOM_IMG_EF_DORON], 3 + anim * -3);
																		}
																	}
																}
															}
														}
													}
												}
											}
										}
									}
								}
							}
						}
					}
				}
			}
		}
	}
	/// <summary>
	/// Iterates backwards so RemoveElementAt(i) shifts only entries already visited. Only the type
	/// mask applies and there is no store filter, so entries for every store keep ageing.
	/// </summary>
	public void UpdateEffect(int flg_update)  {
		for (int i = effect_.Size() - 1; i >= 0; i--)  {
			int[] @param = (int[])effect_.ElementAt(i);
			if (!BitUtil.Check(flg_update, 1 << @param [0]))  {
				continue;
			}
			if (@param [0] == 0)  {
				// The age in slot 5 indexes EFPOS_DATA[0] when drawn. Removing the entry at
				// EFF_INCOME_TIME keeps that index below EFF_INCOME_TIME.
				@param[5] += 1;
				if (@param [5] >= EFF_INCOME_TIME)  {
					effect_.RemoveElementAt(i);
				}
			} else {
				if (@param [0] == 1)  {
					@param[5] += 1;
					if (@param [5] >= EFF_INCOME_TIME)  {
						effect_.RemoveElementAt(i);
					}
				} else {
					if (@param [0] == 2)  {
						// Type 2 lives for slot 3 frames.
						@param[2] += 1;
						if (@param [2] >= @param[3])  {
							effect_.RemoveElementAt(i);
						}
					} else {
						if (@param [0] == 3)  {
							@param[2]++;
							// Type 3 lives for TIME1 + TIME2 + TIME3 frames. Drawing maps only the
							// first two phases, so the display holds steady through TIME3.
							if (@param [2] >= PlayerData.EFF_STOREEVA_TIME1 + PlayerData.EFF_STOREEVA_TIME2 + PlayerData.EFF_STOREEVA_TIME3)  {
								effect_.RemoveElementAt(i);
							}
						} else {
							if (@param [0] == 4)  {
								@param[2] += 1;
								// Types 4 and 5 are removed at slot 3 + slot 4. Their motion
								// freezes at slot 3, when DrawEffect caps the count.
								if (@param [2] >= @param [3] + @param [4])  {
									effect_.RemoveElementAt(i);
								}
							} else {
								if (@param [0] == 5)  {
									@param[2] += 1;
									if (@param [2] >= @param [3] + @param [4])  {
										effect_.RemoveElementAt(i);
									}
								} else {
									if (@param [0] == 6)  {
										@param[2]++;
										if (@param [2] >= PlayerData.EFF_GETENE_TIME1 + PlayerData.EFF_GETENE_TIME2 + PlayerData.EFF_GETENE_TIME3)  {
											effect_.RemoveElementAt(i);
										}
									} else {
										// UpdateEffect has no branch for types 7, 9 and 10. They
										// are never aged or removed here, only by RemoveEffect.
										if (@param [0] == 8)  {
											// Slot 8 is added to the speed in slot 7, and the
											// speed is added to y in slot 5. Once the speed goes
											// above 0, both are zeroed and the entry stops. For
											// example, speed -3000 and acceleration 1000 move y by
											// -2000, -1000 and 0, then stop.
											@param[7] += @param[8];
											if (@param [7] > 0)  {
												@param [7] = 0;
												@param [8] = 0;
											}
											@param[5] += @param[7];
											@param[2] += 1;
											if (@param [2] >= @param[3])  {
												effect_.RemoveElementAt(i);
											}
										} else {
											if (@param [0] == 11)  {
												@param[2] += 1;
												if (@param [2] >= @param[3])  {
													effect_.RemoveElementAt(i);
												}
											} else {
												if (@param [0] == 12)  {
													// Type 12 keeps its age in slot 1 and its lifetime
													// in slot 2.
													@param[1] += 1;
													if (@param [1] >= @param[2])  {
														effect_.RemoveElementAt(i);
													}
												} else {
													if (@param [0] == 13)  {
														// Until the age reaches EFF_BONUSICON_TIME2 - 4, x
														// in slot 5 advances by 200000 × slot 6 divided by
														// the length of EFPOS_DATA[13], plus a random term
														// from RateConvert over -10000 to 10000.
														if (@param [1] < EFF_BONUSICON_TIME2 - 4)  {
															int wari_from = 200000 * @param [6];
															int divide = wari_from / EFPOS_DATA[13].Length;
															int tempPosX = @param[5];
															tempPosX += divide + GameUtil.RateConvert(GameUtil.Random(100), 0, 99, -10000, 10000, true);
															@param [5] = tempPosX;
														}
														@param[1] += 1;
														if (@param [1] >= @param[2])  {
															effect_.RemoveElementAt(i);
														}
													} else {
														if (@param [0] == 14)  {
															// Types 14 to 17 age through slot 2 and are removed
															// at slot 3.
															@param[2] += 1;
															if (@param [2] >= @param[3])  {
																effect_.RemoveElementAt(i);
															}
														} else {
															if (@param [0] == 15)  {
																@param[2] += 1;
																if (@param [2] >= @param[3])  {
																	effect_.RemoveElementAt(i);
																}
															} else {
																if (@param [0] == 16)  {
																	@param[2] += 1;
																	if (@param [2] >= @param[3])  {
																		effect_.RemoveElementAt(i);
																	}
																} else {
																	if (@param [0] == 17)  {
																		@param[2] += 1;
																		if (@param [2] >= @param[3])  {
																			effect_.RemoveElementAt(i);
																		}
																	}
																}
															}
														}
													}
												}
											}
										}
									}
								}
							}
						}
					}
				}
			}
		}
	}
	/// <summary>
	/// Removes every entry whose type bit is set, walking backwards. For example, (1 &lt;&lt; 2) |
	/// (1 &lt;&lt; 3) clears all type 2 and type 3 entries.
	/// </summary>
	public void RemoveEffect(int flg_remove)  {
		for (int i = effect_.Size() - 1; i >= 0; i--)  {
			int[] @param = (int[])effect_.ElementAt(i);
			if (!BitUtil.Check(flg_remove, 1 << @param [0]))  {
				continue;
			}
			effect_.RemoveElementAt(i);
		}
	}
	/// <summary>
	/// Sub-window effects use their own layout. Slot 1 is age (negative means delayed), and slot 5
	/// is y in fixed point (x1000). The type numbers are separate from effect_.
	/// </summary>
	public void DrawEffectSubWin(Graphics g)  {
		int now_index = GetNowStoreIndex();
		for (int i = 0; i < effect_subWin_.Size(); i++)  {
			int[] @param = (int[])effect_subWin_.ElementAt(i);
			// Slot 8 chooses the kind: 0 is a food icon, 1 is a dish icon and 2 is money. Slot 9
			// holds the index or amount, and slot 4 is plain-pixel x. Icons sit 15 to a row in
			// 16-pixel cells, so icon 17 is cut at (32, 16).
			if (@param [0] == 16)  {
				if (@param [1] < 0)  {
					continue;
				}
				if (@param [8] == 0)  {
					Food food = food_[@param[9]];
					g.DrawImage(resCom_.img[RESCOM_IMG_MENUDEV_FOODICON], @param[4] - 8, @param[5] / 1000 - 8, food.icon_ % 15 * 16, food.icon_ / 15 * 16, 16, 16);
				} else {
					if (@param [8] == 1)  {
						Menu menu = menu_[@param[9]];
						g.DrawImage(resCom_.img[RESCOM_IMG_MENUDEV_DISHICON], @param[4] - 8, @param[5] / 1000 - 8, menu.icon_ % 15 * 16, menu.icon_ / 15 * 16, 16, 16);
					} else {
						if (@param [8] == 2)  {
							// Money is drawn as in DrawEffect type 0, but at x from slot 4 and y
							// from slot 5 / 1000 - 5.
							if (!MyFormBase.Jp())  {
								DrawMoney_en(g, 6, @param [9], @param [4], @param [5] / 1000 - 5, 0, 0, 2);
							} else {
								int ammari_length = -1;
								// 極小数表現なし、それで終わらせる
								int ammari_length_draw = 0;
								if (ammari_length != -1)  {
									ammari_length_draw = ammari_length + 2 + (ammari_length + 2) / 3;
								}
								int width = 9;
								width += StringEx.Length(JString.ValueOf(@param [9])) * 8;
								int draw_x = @param [4] - width / 2;
								int draw_y = @param [5] / 1000 - 5;
								string comma = CommaSeparate(@param [9]); // 123,000(カンマ有。区切りなし)
								comma = StringEx.SubstringJ(comma, 0, StringEx.Length(comma) - ammari_length_draw); // 123,000
								resCom_.seb[6].DrawFrame(g, draw_x, draw_y, resCom_.img, 11, -1);
								draw_x += 9;
								bool comma_dw = false;
								for (int comma_i = 0; comma_i < StringEx.Length(comma); comma_i++)  {
									char comma_c = StringEx.CharAt(comma, comma_i);
									if (comma_c == ',')  {
										comma_dw = true;
									} else {
										resCom_.seb[6].DrawFrame(g, draw_x, draw_y, resCom_.img, comma_c - '0', -1);
										if (comma_dw)  {
											resCom_.seb[6].DrawFrame(g, draw_x - 2, draw_y, resCom_.img, 10, -1);
											comma_dw = false;
										}
										draw_x += 8;
									}
								}
							}
						}
					}
				}
			} else {
				if (@param [0] == 17)  {
					if (@param [1] < 0)  {
						continue;
					}
					DrawSeb(g, @param [4] - 5, @param [5] / 1000 - 10, resCom_.seb[41], resCom_.img[51], 0);
				} else {
					if (@param [0] == 18)  {
						if (@param [1] < 0)  {
							continue;
						}
						// Non-negative values are drawn with commas, with sign frame 14 of seb 6
						// to their left. Negative values draw the magnitude in style 12 with frame
						// 11 of seb 12. The width drops one character for the '-' from ValueOf, so
						// -250 gives (4 - 1) × 8 = 24.
						if (@param [9] >= 0)  {
							int toubyuki_x = StringEx.Length(JString.ValueOf(@param [9])) * 8;
							DrawNumImageComma(g, 6, @param [9], @param [4], @param [5] / 1000, 0, 1, 4);
							DrawSeb(g, @param [4] - toubyuki_x - 8, @param [5] / 1000, resCom_.seb[6], resCom_.img[13], 14);
						} else {
							int toubyuki_x = (StringEx.Length(JString.ValueOf(@param [9])) - 1) * 8;
							DrawNumImage(g, 12, -@param [9], @param [4], @param [5] / 1000, 0, 4);
							DrawSeb(g, @param [4] - toubyuki_x - 8, @param [5] / 1000, resCom_.seb[12], resCom_.img[18], 11);
						}
					} else {
						if (@param [0] == 19)  {
							if (@param [1] < 0)  {
								continue;
							}
							// When sysSave_.ints[14] is 1, the value is divided by 100 only to
							// measure width, while DrawMoney_en still gets the raw value. For
							// example, 12345 becomes 123 and a width of 24. The sign frame sits at
							// x - width - 8.
							int tempParam = @param [9];
							bool dollar = GetInstance().sysSave_.ints[14] == 1;
							if (dollar)  {
								tempParam /= 100;
							}
							int mgw = StringEx.Length(JString.ValueOf(JMath.Abs(tempParam))) * 8;
							if (tempParam >= 0)  {
								DrawMoney_en(g, 6, @param [9], @param [4], @param [5] / 1000, 0, 0, 4, false);
								DrawSeb(g, @param [4] - mgw - 10 + 2, @param [5] / 1000, resCom_.seb[6], resCom_.img[13], 14);
							} else {
								DrawMoney_en(g, 15, -@param [9], @param [4], @param [5] / 1000, 0, 0, 4, false);
								DrawSeb(g, @param [4] - mgw - 10 + 2, @param [5] / 1000, resCom_.seb[15], resCom_.img[21], 15);
							}
						}
					}
				}
			}
		}
	}
	/// <summary>
	/// Walks backwards and adds 1 to the age in slot 1 first. A negative age skips the motion,
	/// which delays the start. Removal happens at slot 2 + slot 3.
	/// </summary>
	public void UpdateEffectSubWin()  {
		for (int i = effect_subWin_.Size() - 1; i >= 0; i--)  {
			int[] @param = (int[])effect_subWin_.ElementAt(i);
			if (@param [0] == 16)  {
				@param[1]++;
				if (@param [1] < 0)  {
					continue;
				}
				// Slot 7 accelerates slot 6, which moves y in slot 5. At age slot 2 both are
				// zeroed, so y stays fixed for the remaining slot 3 frames. For example, slot 2 at
				// 10 and slot 3 at 20 move through age 10 and remove at age 30.
				@param[6] += @param[7];
				@param[5] += @param[6];
				if (@param [1] == @param[2])  {
					@param [6] = 0;
					@param [7] = 0;
				}
				if (@param [1] >= @param[2] + @param[3])  {
					effect_subWin_.RemoveElementAt(i);
				}
			} else {
				if (@param [0] == 17)  {
					@param[1]++;
					if (@param [1] < 0)  {
						continue;
					}
					// Type 17 moves at a constant speed, which is zeroed at age slot 2.
					@param[5] += @param[6];
					if (@param [1] == @param[2])  {
						@param [6] = 0;
					}
					if (@param [1] >= @param[2] + @param[3])  {
						effect_subWin_.RemoveElementAt(i);
					}
				} else {
					if (@param [0] == 18 || @param [0] == 19)  {
						@param[1]++;
						if (@param [1] < 0)  {
							continue;
						}
						@param[6] += @param[7];
						@param[5] += @param[6];
						// Slot 8 caps y, so it never goes past slot 8, even before age slot 2.
						if (@param [5] > @param[8])  {
							@param [5] = @param [8];
						}
						if (@param [1] == @param[2])  {
							@param [6] = 0;
							@param [7] = 0;
						}
						if (@param [1] >= @param[2] + @param[3])  {
							effect_subWin_.RemoveElementAt(i);
						}
					}
				}
			}
		}
	}
	/// <summary>
	/// Applies the same type-bit rule as RemoveEffect to the sub-window types.
	/// </summary>
	public void RemoveEffectSubWin(int flg_remove)  {
		for (int i = effect_subWin_.Size() - 1; i >= 0; i--)  {
			int[] @param = (int[])effect_subWin_.ElementAt(i);
			if (!BitUtil.Check(flg_remove, 1 << @param [0]))  {
				continue;
			}
			effect_subWin_.RemoveElementAt(i);
		}
	}
	/// <summary>
	/// Takes a zero-based month. It returns 0 for months 2 to 4, 1 for 5 to 7 and 2 for 8 to 10.
	/// All other values, including 11, 0, 1 and anything out of range, return 3.
	/// </summary>
	public int GetSeason(int month)  {
		if (3 <= month + 1 && month + 1 <= 5)  {
			return 0;
		}  {
			if (6 <= month + 1 && month + 1 <= 8)  {
				return 1;
			}  {
				if (9 <= month + 1 && month + 1 <= 11)  {
					return 2;
				}  {
					return 3;
				}
			}
		}
	}
	/// <summary>
	/// Copies the Vector in order and unboxes each element as a JInteger. An element of any other
	/// type fails the cast, and an empty Vector gives an empty array.
	/// </summary>
	public int[] IntegerVectorToIntAry(Vector ary)  {
		int[] result = new int[ary.Size()];
		for (int i = 0; i < result.Length; i++)  {
			result[i] = ((JInteger)ary.ElementAt(i)).IntValue();
		}
		return result;
	}
	/// <summary>
	/// Returns without changes when there is no sound table or the requested track is already in
	/// state 2, so it is not restarted. Otherwise it stops every BGM entry in state 2, plays the
	/// new track and stores its id in bgmId_.
	/// </summary>
	public void PlayBgm(int bgm)  {
		if (resSound_.sound == null)  {
			return;
		}
		if (resSound_.sound[bgm].GetState() == 2)  {
			return;
		}
		for (int i = 0; i < BGM.Length; i++)  {
			if (resSound_.sound[BGM[i]].GetState() == 2)  {
				resSound_.sound[BGM[i]].Stop();
			}
		}
		SoundPlayer sp = SoundPlayer.GetInstance();
		sp.Play(resSound_.sound[bgm]);
		PlayerData.GetInstance().bgmId_ = bgm;
	}
	/// <summary>
	/// Plays through the shared SoundPlayer instance without touching any BGM.
	/// </summary>
	public void PlaySe(int se)  {
		SoundPlayer sp = SoundPlayer.GetInstance();
		sp.Play(resSound_.sound[se]);
	}
	public void PlayJingle(int jingle)  {
		// Registers the sound with Main.SetJingle first, then starts it through PlaySe.
		Main.SetJingle(resSound_.sound[jingle], 20);
		PlaySe(jingle);
	}
	public string GetHttpErrorText()  {
		string str;
		str = "通信を許可し電波状況<br>を確認して下さい";
		// The fixed message is used only while Http.GetErrorText returns null.
		if (Http.GetErrorText() != null)  {
			str = Http.GetErrorText();
		}
		return str;
	}
	/// <summary>
	/// Pushes the news form and then a dialog on top of it. Only the second Push result is
	/// returned.
	/// </summary>
	public bool ShowNews(int id, string arg)  {
		FormManager fm = FormManager.GetInstance();
		fm.Push(SubForm.MakeNews(id, arg));
		return fm.Push(SubForm.MakeDialog("まんぷく新聞最新号<br>が発行されました"));
	}
	/// <summary>
	/// lngs slots 0 to 3 hold the high score, net high score, money high score and money net high
	/// score. The setters overwrite without comparing, so callers decide whether a score is higher.
	/// </summary>
	public long GetHighScore()  {
		return sysSave_.lngs[0];
	}
	public void SetHighScore(long score)  {
		sysSave_.lngs[0] = score;
	}
	public long GetNetHighScore()  {
		return sysSave_.lngs[1];
	}
	public void SetNetHighScore(long score)  {
		sysSave_.lngs[1] = score;
	}
	public long GetMoneyHighScore()  {
		return sysSave_.lngs[2];
	}
	public void SetMoneyHighScore(long score)  {
		sysSave_.lngs[2] = score;
	}
	public long GetMoneyNetHighScore()  {
		return sysSave_.lngs[3];
	}
	public void SetMoneyNetHighScore(long score)  {
		sysSave_.lngs[3] = score;
	}
	/// <summary>
	/// Each overload passes down the chain: no flag becomes false, and the bool becomes 0 or 1 for
	/// the int overload.
	/// </summary>
	public void SendSaveData(string text)  {
		SendSaveData(text, false);
	}
	public void SendSaveData(string text, bool scratchpad)  {
		SendSaveData(text, scratchpad ? 1 : 0);
	}
}
}
