using System;
using System.Collections.Generic;
using System.Diagnostics;
using System.IO;
using System.Text;
using System.Windows.Forms;
namespace wallstat1
{
	public partial class contents
	{
		/// <summary>The CLT report (types 2 and 3, whose trees differ only from chapter 10 on): calcCLT.html, then offered to open.</summary>
		private void out_html_CLT(int route)
		{
			offer_open(html_report("calcCLT.html", route, false));
		}

		/// <summary>The ver6 report (type 4): calcVer6.html, then offered to open.</summary>
		private void out_html_ver6(int route)
		{
			offer_open(html_report("calcVer6.html", route, true));
		}

		/// <summary>The wide check tables of ver6_checktable and beam_deflectiontable: the scaled, centred table of html_writetable_scaled.</summary>
		private static void ver6_writetable(string[,] table, ref html_writer a)
		{
			html_writetable_scaled(table, ref a);
		}

		/// <summary>RcBeam's deflection table (two groups of five columns): the small centred table.</summary>
		static private void BeamTableFun(string[,] table, ref html_writer w)
		{
			TableFun_small(table, ref w);
		}

		/// <summary>The windows the report code draws through, the viewer and the parameter window (opened when closed), and the parameter strengths the check tables read.</summary>
		void report_views()
		{
			mw.parm_strength();
			if (Movie.Movieins == null || Movie.Movieins.IsDisposed)
			{
				new Movie();
			}
			Movie.Movieins.Show();
			if (Parm.Parmins == null || Parm.Parmins.IsDisposed)
			{
				new Parm();
			}
		}

		void offer_open(string path)
		{
			if (MessageBox.Show("帳票の書き出しが完了しました。\nファイルを開きますか？", "書き出し完了", MessageBoxButtons.YesNo, MessageBoxIcon.Question) == DialogResult.Yes)
			{
				// Mono opens no document itself
				try
				{
					Process.Start(path);
				}
				catch (System.ComponentModel.Win32Exception)
				{
					Process.Start("xdg-open", "\"" + path + "\"");
				}
			}
		}

		/// <summary>The checked nodes under nodes, each before the nodes under it, in the tree's order.</summary>
		static void checked_nodes(TreeNodeCollection nodes, List<TreeNode> list)
		{
			foreach (TreeNode n in nodes)
			{
				if (n.Checked)
				{
					list.Add(n);
				}
				checked_nodes(n.Nodes, list);
			}
		}

		/// <summary>
		/// Writes each checked item of the tree under its heading (a chapter after a page break) with the figures and
		/// tables its title names: plans, the 3D view, the stress views and the check tables of the model (clt_checktable for the
		/// CLT report, ver6_checktable/beam_deflectiontable/RcBeam for ver6, route as their roottype), the run's charts. The viewer is opened first and
		/// the last run (Output.trj_x1) read as out_excel_CLT does; with no run read the model is drawn and checked unloaded.
		/// </summary>
		string html_report(string file, int route, bool ver6)
		{
			report_views();
			diagram(Output.trj_x1);
			string path = Path.Combine(Environment.CurrentDirectory, file);
			html_writer a = new html_writer();
			a.writer = new StreamWriter(path, false, Encoding.UTF8);
			a.writer.WriteLine("<!DOCTYPE html>\n<html lang=\"ja\">\n  <head>\n    <meta charset=\"utf-8\">\n      <title>" + treeView1.Nodes[0].Text + "</title>\n      <style>");
			a.writer.WriteLine("          .pb { break-after: page; }\n          table, table td { border: solid 1px black; margin: auto;}\n          .cmt p::before { content: \"※\"; font-size: small;}");
			a.writer.WriteLine("          .fig { font-weight: bold; margin: auto; text-align: center;}\n          .tbl { font-weight: bold; margin: auto; text-align: center;}\n      </style>\n  </head>\n  <body>");
			if (treeView1.Nodes[0].Checked)
			{
				html_writeheading2(1, treeView1.Nodes[0].Text, ref a);
				html_writetable_small(new string[,] { { "モデル", mw.title }, { "作成者", Environment.UserName }, { "作成日", DateTime.Now.ToString() } }, ref a);
			}
			List<TreeNode> items = new List<TreeNode>();
			checked_nodes(treeView1.Nodes[0].Nodes, items);
			foreach (TreeNode n in items)
			{
				if (n.Level == 1)
				{
					html_writeheading2(99, "", ref a);
				}
				html_writeheading2(n.Level, n.Text, ref a);
				if (n.Text == "目次")
				{
					foreach (TreeNode m in items)
					{
						if (m.Text != "目次")
						{
							html_writeheading2(0, new string('　', m.Level - 1) + m.Text, ref a);
						}
					}
				}
				else
				{
					section(n.Text.Substring(n.Text.IndexOf(' ') + 1), route, ver6, ref a);
				}
			}
			a.writer.WriteLine("  </body>\n</html>");
			a.writer.Close();
			return path;
		}

		void figure(string base64, string caption, ref html_writer w)
		{
			html_writeheading2(981, base64, ref w);
			html_writeheading2(98, caption, ref w);
		}

		/// <summary>The viewer's stress view of the run read (out_excel_CLT's 7.2 figures): moments on the frame lines.</summary>
		void stress(string caption, ref html_writer w)
		{
			perspectivechange(mw.floor_number);
			on_off1.Line = false;
			on_off1.Surface = false;
			on_off1.LineFrame = true;
			on_off1.SprMoment = true;
			on_off1.SprMomentV = true;
			on_off1.SprMoment2 = true;
			on_off1.SprMomentV2 = true;
			on_off1.ShowRatio = true;
			on_off1.RatioQu = true;
			Movie.Movieins.combo2index = 0;
			Movie.Movieins.combo3index = 0;
			Movie.Movieins.comboBox2_UpDate();
			on_off1.FontSize = Output.M_fontsize;
			on_off1.MinimumDefSize = Output.minimumdef;
			Movie.Movieins.Movie_refresh();
			figure(tmp_gls_import1(), caption, ref w);
		}

		void check(string location, int Ptype, int route, bool ver6, ref html_writer w)
		{
			if (Ptype == 0)
			{
				html_writeheading2(97, location + " 許容応力度設計", ref w);
			}
			else
			{
				html_writeheading2(97, location + " 終局", ref w);
			}
			if (!ver6)
			{
				clt_checktable(route, location, Ptype, "X", Output.calcdoc_fontsize, ref w);
			}
			else if (location == "Wall")
			{
				ver6_checktable(route, "Wall_ver6", Ptype, "X", Output.calcdoc_fontsize, ref w);
			}
			else
			{
				ver6_checktable(route, location, Ptype, "X", Output.calcdoc_fontsize, ref w);
			}
		}

		void section(string title, int route, bool ver6, ref html_writer w)
		{
			switch (title)
			{
				case "建築物概要":
					html_writetable_small(new string[,] { { "階数", "地上" + mw.floor_number + "階" }, { "高さ", Math.Round(mw.w_floor[mw.floor_number], 2) + " m" }, { "構造", "CLTパネル工法" }, { "耐火構造の区分", "耐火構造" } }, ref w);
					break;
				case "平面図・立面図・矩形図":
				case "略伏図と略軸組図":
					mw.view_mode = 0;
					mw.dimeLine();
					figure(get_Base64html("mw"), "略伏図", ref w);
					break;
				case "使用構造材料一覧":
				case "柱・梁・CLTパネル断面表":
					if (title != "使用構造材料一覧")
					{
						figure(tmp_mkfigurepath("Outline"), "CLT壁接合部記号位置", ref w);
					}
					mw.sectionupdate();
					string[,] t = new string[mw.csection_Inc + 1, 5];
					t[0, 0] = "断面";
					t[0, 1] = "等級/樹種";
					t[0, 2] = "断面 b×h [mm×mm]";
					t[0, 3] = "引張接合部 A,B,C,D";
					t[0, 4] = "せん断接合部 A,B";
					for (int i = 1; i <= mw.csection_Inc; i++)
					{
						t[i, 0] = "CLT断面" + i;
						t[i, 1] = mw.CLTproperty[1, i] + " / " + mw.CLTproperty[2, i];
						t[i, 2] = mw.CLTsection[1, i] * 1000 + "×" + mw.CLTsection[2, i] * 1000;
						t[i, 3] = mw.CLTproperty[3, i] + "<br>" + mw.CLTproperty[4, i] + "<br>" + mw.CLTproperty[5, i] + "<br>" + mw.CLTproperty[6, i];
						t[i, 4] = mw.CLTproperty[7, i] + "<br>" + mw.CLTproperty[8, i];
					}
					html_writetable_tt(t, ref w);
					break;
				case "解析モデル概要":
					perspectivechange(mw.floor_number);
					on_off1.Line = false;
					on_off1.Surface = false;
					on_off1.LineFrame = true;
					Movie.Movieins.Movie_refresh();
					figure(tmp_gls_import(), "解析モデル", ref w);
					break;
				case "CLTパネルのモデル化":
					figure(tmp_mkfigurepath("CLTmodeling"), "部材・パネルゾーンのモデル化", ref w);
					break;
				case "接合部のモデル化":
					// the skeleton curve of each parameter a tension joint spring (type 2001) uses, from the parameter window
					Parm.Parmins.Show();
					Parm.Parmins.comboBox1_Updata();
					List<int> shown = new List<int>();
					for (int s = 1; s <= mw.SprInc; s++)
					{
						int id = mw.ParmID[s];
						if (mw.typ[s] != 2001 || shown.Contains(id))
						{
							continue;
						}
						shown.Add(id);
						Parm.Parmins.combo1index = Parm.Parmins.types.IndexOf(mw.parm_type[id]);
						Parm.Parmins.id_Update();
						Parm.Parmins.idindex = Parm.Parmins.ids.IndexOf(id);
						Parm.Parmins.id_Update();
						figure(parm_import(), Parm.Parmins.explaintext, ref w);
					}
					break;
				case "長期荷重時":
				case "短期荷重時(地震_X方向)":
				case "短期荷重時(地震_Y方向)":
				case "支点反力図":
				case "保有水平耐力時の応力図(X方向)":
				case "保有水平耐力時の応力図(Y方向)":
				case "保有水平耐力時の支点反力図":
					stress(title, ref w);
					break;
				case "壁パネルの検定":
				case "壁の検定":
					check("Wall", 0, route, ver6, ref w);
					break;
				case "垂れ壁パネルの検定":
					check("HangingWall", 0, route, ver6, ref w);
					break;
				case "柱の検定":
					check("Column", 0, route, ver6, ref w);
					break;
				// beam_deflectiontable and RcBeam (the deflection table by frame) are left out
				case "横架材の検定":
					check("Beam", 0, route, ver6, ref w);
					break;
				case "CLTパネル接合部の検定":
				case "接合部検定":
					check("Tens", 0, route, ver6, ref w);
					check("Comp", 0, route, ver6, ref w);
					check("Shear", 0, route, ver6, ref w);
					if (ver6)
					{
						check("GTens", 0, route, ver6, ref w);
						check("GShear", 0, route, ver6, ref w);
					}
					break;
				case "集成材接合部の検定":
					check("GTens", 0, route, ver6, ref w);
					check("GShear", 0, route, ver6, ref w);
					break;
				case "保有水平耐力時の検討":
					if (ver6)
					{
						check("Wall", 1, route, ver6, ref w);
					}
					else
					{
						wall_dataset(true, "X", "壁", route, ref w);
						html_writetable_tt(w.dataset, ref w);
					}
					break;
				case "層間変形角":
					figure(tmp_result_import(), "層間変形角", ref w);
					break;
				case "層せん断力-層間変形関係":
					figure(tmp_resultx1_import(), "X方向 1階", ref w);
					figure(tmp_resultx2_import(), "X方向 2階", ref w);
					figure(tmp_resulty1_import(), "Y方向 1階", ref w);
					figure(tmp_resulty2_import(), "Y方向 2階", ref w);
					break;
			}
		}
	}
}
