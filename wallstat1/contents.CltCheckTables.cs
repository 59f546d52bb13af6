/*
 * Builds the CLT check tables of a structural report as string grids of HTML fragments.
 * clt_checktable first sets the viewer's load case and display flags through its local helpers. It
 * then picks one of ten location kinds, fills a table from the model arrays in mw and passes it to
 * html_writetable_scaled. Member tables (walls, hanging walls, axial walls and columns, beams)
 * have two header rows and one data row per member, grouped by storey using the w_floor levels.
 * Joint tables put two six-column result blocks side by side, and each row holds a capacity, a
 * demand and a ratio scaled by a factor that is 1 unless roottype is 2. Springs are numbered 1 to
 * SprInc, and each table's row count is fixed by a count taken before its rows are filled.
 */
using System;
using System.Drawing;
using System.Linq;

namespace wallstat1
{
    public partial class contents : System.Windows.Forms.Form
    {
        /// <summary>
        /// Builds one report table for the location named in location and hands it to html_writetable_scaled with a.
        /// Ptype 1 reports ultimate deformation in mm, other values report allowable capacity in
        /// kN. An unknown location returns before any table is built, but after the view has
        /// already been prepared.
        /// </summary>
        private static void clt_checktable(int roottype, string location, int Ptype, string Direction, int Size, ref contents.html_writer a)
        {
            dammy1 = true;
            // Every branch starts from this setup, which leaves spring stress display on; the
            // joint branches never turn it off, and only Column and Beam switch it off at the end.
            PrepareSpringView();

            // Ptype 1 turns the capacity and demand headers into deformations in mm; Shear does
            // not use these and passes its own force headers.
            string capacityTitle = Ptype == 1 ? "終局変形 mm" : "許容耐力 kN";
            string demandTitle = Ptype == 1 ? "存在変形 mm" : "存在応力 kN";
            bool hideSpringStress = false;
            Func<int, bool> isTarget;
            string[,] result;

            switch (location)
            {
                case "Wall":
                    result = WallTable(false);
                    break;
                case "HangingWall":
                    result = WallTable(true);
                    break;
                case "WallN":
                    result = AxialTable(false);
                    break;
                case "Column":
                    result = AxialTable(true);
                    hideSpringStress = true;
                    break;
                case "Beam":
                    ShowSpringStress(true);
                    result = BeamTable();
                    hideSpringStress = true;
                    break;
                case "Tens":
                    PrepareJointView(true);
                    // Tension joints are springs of type 2001 or 2002; their kind cell is filled
                    // by JointKind, and JointFactor may append the route-2 factor to it.
                    isTarget = spring => mw.typ[spring] == 2001 || mw.typ[spring] == 2002;
                    result = NewJointTable(CountSprings(isTarget), "使用金物", capacityTitle, demandTitle, demandTitle);
                    FillJoints(result, isTarget, (spring, row, column) =>
                    {
                        result[row, column + 1] = mw.parm_name[mw.ParmID[spring]].ToString();
                        double factor = JointFactor(result, row, column, JointKind(result, row, column, spring));
                        double demand;
                        double capacity;
                        if (Ptype == 1)
                        {
                            // Deformation is un scaled by 1000 and made positive. When S_t exceeds
                            // 1e-05 the deformation capacity Du × 1000 is divided by S_t, while
                            // the force capacity below is multiplied by it. For example, Qy 10
                            // with S_t 2 gives 20, and Du 0.01 with S_t 2 gives 5.
                            demand = Math.Abs(mw.un[spring] * 1000d);
                            if (mw.S_t[spring] > 1e-05)
                                capacity = mw.Du[mw.ParmID[spring]] * 1000d / mw.S_t[spring];
                            else
                                capacity = mw.Du[mw.ParmID[spring]] * 1000d;
                        }
                        else
                        {
                            demand = Math.Abs(mw.en[spring]);
                            if (mw.S_t[spring] > 1e-05)
                                capacity = mw.Qy[mw.ParmID[spring]] * mw.S_t[spring];
                            else
                                capacity = mw.Qy[mw.ParmID[spring]];
                        }
                        WriteJointResult(result, row, column, factor, demand, capacity);
                    });
                    break;
                case "Comp":
                    PrepareJointView(false);
                    // Compression joints need S_t of at least 0.01 as well as a type from 2200 to
                    // 2202, so a near-zero S_t never becomes a divisor or capacity here.
                    isTarget = spring => mw.S_t[spring] >= 0.01 && (mw.typ[spring] == 2200 || mw.typ[spring] == 2201 || mw.typ[spring] == 2202);
                    result = NewJointTable(CountSprings(isTarget), "壁等級", capacityTitle, demandTitle, demandTitle);
                    FillJoints(result, isTarget, (spring, row, column) =>
                    {
                        input.convert_ID(spring);
                        // The grade name is looked up through springCLT and c_ParmID after
                        // convert_ID runs for this spring, not through ParmID as in the other
                        // joint kinds.
                        result[row, column + 1] = mw.parm_name[mw.c_ParmID[mw.springCLT[spring]]].ToString();
                        double factor = JointFactor(result, row, column, JointKind(result, row, column, spring));
                        double demand;
                        double capacity;
                        // Demands are negated, so compressive (negative) en or un values become
                        // positive demands. Ptype 0 takes S_t / 1.5 as the capacity, Ptype 1 takes
                        // Du in mm, and any other Ptype takes Qy / 1.5.
                        if (Ptype == 0)
                        {
                            demand = -mw.en[spring];
                            capacity = mw.S_t[spring] / 1.5;
                        }
                        else if (Ptype == 1)
                        {
                            demand = -mw.un[spring] * 1000d;
                            capacity = mw.Du[mw.ParmID[spring]] * 1000d;
                        }
                        else
                        {
                            demand = -mw.en[spring];
                            capacity = mw.Qy[mw.ParmID[spring]] / 1.5;
                        }
                        WriteJointResult(result, row, column, factor, demand, capacity);
                    });
                    break;
                case "Shear":
                    PrepareJointView(false);
                    isTarget = spring => mw.typ[spring] == 2101 || mw.typ[spring] == 2102 || mw.typ[spring] == 2103;
                    // The shear capacity header stays in kN for every Ptype. Only the left block's
                    // demand header names the second line, which holds the compressive axial
                    // force.
                    result = NewJointTable(CountSprings(isTarget), "使用金物", Ptype == 1 ? "終局耐力 kN" : "許容耐力 kN", "存在応力 kN<br>圧縮軸力 kN", "存在応力 kN");
                    FillJoints(result, isTarget, (spring, row, column) =>
                    {
                        result[row, column + 1] = mw.parm_name[mw.ParmID[spring]].ToString();
                        double factor = JointFactor(result, row, column, JointKind(result, row, column, spring));
                        // Demand is the resultant of the two transverse forces; py1 3 and pz1 4
                        // give 5.
                        double demand = Math.Sqrt(mw.py1[spring] * mw.py1[spring] + mw.pz1[spring] * mw.pz1[spring]);
                        double capacity;
                        if (Ptype == 1)
                            capacity = mw.Qu[mw.ParmID[spring]];
                        else
                            capacity = mw.Qy[mw.ParmID[spring]];
                        // Shear fills its own cells instead of calling WriteJointResult, because
                        // its ratio can subtract an axial-force share.
                        result[row, column + 3] = capacity.ToString("0.00");
                        // The axial force is read from px1 at index p2[spring], not at the spring
                        // itself. When it is positive, 0.3 of it is taken off the scaled demand:
                        // factor 1, demand 5, px1 10 and capacity 4 give (5 − 3) / 4 = 0.50.
                        if (mw.px1[mw.p2[spring]] > 0d)
                        {
                            result[row, column + 4] = Math.Round(demand, 2).ToString("0.00") + "<br>" + mw.px1[mw.p2[spring]].ToString("0.00");
                            result[row, column + 5] = Math.Round((factor * demand - mw.px1[mw.p2[spring]] * 0.3) / capacity, 2).ToString("0.00");
                        }
                        else
                        {
                            result[row, column + 4] = Math.Round(demand, 2).ToString("0.00") + "<br>0.00";
                            result[row, column + 5] = Math.Round(factor * demand / capacity, 2).ToString("0.00");
                        }
                    });
                    break;
                case "GTens":
                    PrepareJointView(true);
                    // GTens covers spring types 21 and 2.
                    isTarget = spring => mw.typ[spring] == 21 || mw.typ[spring] == 2;
                    result = NewJointTable(CountSprings(isTarget), "使用金物", capacityTitle, demandTitle, demandTitle);
                    FillJoints(result, isTarget, (spring, row, column) =>
                    {
                        result[row, column + 1] = mw.parm_name[mw.ParmID[spring]].ToString();
                        double factor = JointFactor(result, row, column, JointKind(result, row, column, spring));
                        double demand;
                        // A negative en makes the demand 0 for every Ptype, so compressed springs
                        // always show a zero ratio. Otherwise Ptype 1 uses un in mm without taking
                        // its absolute value.
                        if (mw.en[spring] < 0d)
                            demand = 0d;
                        else
                            demand = Ptype == 1 ? mw.un[spring] * 1000d : mw.en[spring];
                        double capacity;
                        if (Ptype == 1)
                            capacity = mw.Du[mw.ParmID[spring]] * 1000d;
                        else
                            capacity = mw.Qy[mw.ParmID[spring]] / 1.5;
                        WriteJointResult(result, row, column, factor, demand, capacity);
                    });
                    break;
                case "GShear":
                    PrepareJointView(false);
                    // GShear covers spring types 210 and 215. Ptype 1 compares absolute
                    // deformation with Du in mm; other values compare the py1/pz1 resultant with
                    // Qy / 1.5.
                    isTarget = spring => mw.typ[spring] == 210 || mw.typ[spring] == 215;
                    result = NewJointTable(CountSprings(isTarget), "使用金物", capacityTitle, demandTitle, demandTitle);
                    FillJoints(result, isTarget, (spring, row, column) =>
                    {
                        result[row, column + 1] = mw.parm_name[mw.ParmID[spring]].ToString();
                        double factor = JointFactor(result, row, column, JointKind(result, row, column, spring));
                        double demand;
                        double capacity;
                        if (Ptype == 1)
                        {
                            demand = Math.Abs(mw.un[spring] * 1000d);
                            capacity = mw.Du[mw.ParmID[spring]] * 1000d;
                        }
                        else
                        {
                            demand = Math.Sqrt(mw.py1[spring] * mw.py1[spring] + mw.pz1[spring] * mw.pz1[spring]);
                            capacity = mw.Qy[mw.ParmID[spring]] / 1.5;
                        }
                        WriteJointResult(result, row, column, factor, demand, capacity);
                    });
                    break;
                default:
                    // Returning here skips html_writetable_scaled, so nothing is written and
                    // spring stress display stays on.
                    return;
            }

            // html_writetable_scaled receives the finished table. Spring stress display is switched off afterwards for
            // columns and beams, which turned it on earlier.
            html_writetable_scaled(result, ref a);
            if (hideSpringStress)
                ShowSpringStress(false);

            // Ptype 0 selects entry 2 of combo3, Ptype 1 selects entry 1, and any other Ptype
            // leaves combo3index as it was.
            void SelectLoadCase()
            {
                if (Ptype == 0)
                    Movie.Movieins.combo3index = Ptype + 2;
                else if (Ptype == 1)
                    Movie.Movieins.combo3index = Ptype;
            }

            void ShowSpringStress(bool visible)
            {
                on_off1.SprMoment2 = visible;
                on_off1.SprMoment3 = visible;
                on_off1.SprMoment = visible;
                on_off1.SprMomentV = visible;
                on_off1.SprMomentV2 = visible;
                on_off1.SprShear = visible;
                on_off1.SprShearV = visible;
                on_off1.SprShear2 = visible;
                on_off1.SprShearV2 = visible;
                on_off1.SprAxial = visible;
                on_off1.SprAxialV = visible;
            }

            // Size sets the label font, and the minimum deformation size is forced to 1.
            // SelectLoadCase runs again after comboBox2_UpDate, so combo3index holds the chosen
            // case after that call whatever the call did to it.
            void PrepareSpringView()
            {
                on_off1.FontSize = Size;
                on_off1.MinimumDefSize = 1d;
                SelectLoadCase();
                Movie.Movieins.combo2index = 2;
                Movie.Movieins.comboBox2_UpDate();
                Movie.Movieins.label22Visible = false;
                Movie.Movieins.label22Visible = true;
                ShowSpringStress(true);
                SelectLoadCase();
                Movie.Movieins.Movie_refresh();
            }

            // Unlike PrepareSpringView, this leaves the font size alone and keeps the size set at
            // the start. Tens and GTens pass true to drop the minimum deformation size to 0; all
            // joint kinds switch on the joint and shear displays.
            void PrepareJointView(bool resetMinimum)
            {
                SelectLoadCase();
                Movie.Movieins.combo2index = 2;
                Movie.Movieins.comboBox2_UpDate();
                Movie.Movieins.label22Visible = false;
                Movie.Movieins.label22Visible = true;
                if (resetMinimum)
                    on_off1.MinimumDefSize = 0d;
                SelectLoadCase();
                on_off1.JointCompV = true;
                on_off1.JointTensV = true;
                on_off1.JointComp = true;
                on_off1.JointTens = true;
                on_off1.ShearV = true;
                on_off1.Shear = true;
                Movie.Movieins.Movie_refresh();
            }

            // Vertical extent of the spring between its two end nodes. Ends at z 0 and 2.8 give
            // 2.8; the 0.01 tests on this value separate vertical members from horizontal ones.
            double Rise(int spring)
            {
                return Math.Abs(mw.z0[mw.S_j[spring]] - mw.z0[mw.S_i[spring]]);
            }

            // Counts matches over springs 1 to SprInc, whatever their height. The result sizes a
            // table before any storey filtering, so rows for springs that no storey range takes
            // stay null.
            int CountSprings(Func<int, bool> match)
            {
                int count = 0;
                for (int spring = 1; spring <= mw.SprInc; spring++)
                {
                    if (match(spring))
                        count++;
                }
                return count;
            }

            string Position(int floor, int spring, bool alongY)
            {
                // The top storey number prints as RF, and any other as a number followed by F.
                string level = floor != mw.floor_number ? floor + "F" : "RF";
                int first = mw.S_i[spring];
                int second = mw.S_j[spring];
                if (alongY)
                    return level + "<br>X:" + Math.Round(mw.x0[first], 2) + "m<br>Y:" + Math.Round(mw.y0[first], 2) + "-" + Math.Round(mw.y0[second], 2) + "m";
                return level + "<br>X:" + Math.Round(mw.x0[first], 2) + "-" + Math.Round(mw.x0[second], 2) + "m<br>Y:" + Math.Round(mw.y0[first], 2) + "m";
            }

            // Wall check table: walls are type-1000 springs rising more than 0.01, and hanging
            // walls are type-1000 springs rising less than 0.01; a rise of exactly 0.01 is in
            // neither.
            string[,] WallTable(bool hanging)
            {
                bool IsWall(int spring)
                {
                    return (hanging ? Rise(spring) < 0.01 : Rise(spring) > 0.01) && mw.typ[spring] == 1000;
                }

                PrepareSpringView();
                int count = 0;
                for (int spring = 1; spring <= mw.SprInc; spring++)
                {
                    // convert_ID runs for every spring while counting, before IsWall reads it.
                    input.convert_ID(spring);
                    if (IsWall(spring))
                        count++;
                }

                // Rows 0 and 1 hold headers, and data begins at row 2 because r is row + 1 after
                // the increment.
                string[,] table = new string[count + 2, 10];
                table[1, 0] = "位置";
                table[0, 1] = "断面";
                table[0, 6] = "基準強度";
                table[0, 7] = "計算用材料強度";
                table[0, 8] = "設計用応力";
                table[0, 9] = "検定";
                table[1, 1] = hanging
                    ? "サイズ mm×mm<br>等級<br>樹種<br>使用環境区分<br>欠損の有無<br>切り欠きの深さ"
                    : "サイズ mm×mm<br>樹種<br>使用環境区分<br>欠損の有無<br>切り欠きの深さ";
                table[1, 2] = "ラミナ厚 mm<br>燃えしろ mm<br>強軸方向座屈長さ mm<br>弱軸方向座屈長さ mm<br>材芯の曲率半径(湾曲材)";
                table[1, 3] = "細長比制限<br>方向<br>寸法調整係数 Kz<br>含水率影響係数 Km";
                table[1, 4] = "引張検定用断面積A mm<sup>2</sup><br>引張検定用断面積A mm<sup>2</sup><br>曲げ検定用断面二次係数Zex mm<sup>3</sup><br>曲げ検定用断面二次係数Zey mm<sup>3</sup>";
                table[1, 5] = hanging
                    ? "細長比 λ<br>横座屈係数 Ck<br>横座屈補正係数 Cb<br>横座屈細長比 Cs<br>断面二次半径i mm"
                    : "細長比 λ<br>横座屈係数 Ck<br>横座屈補正係数 Cb<br>横座屈細長比 Cs<br>断面二次半径i mm<br>低減係数R";
                table[1, 6] = "fc mm<sup>2</sup><br>ft mm<sup>2</sup><br>fbx-x mm<sup>2</sup><br>fsx-x mm<sup>2</sup>";
                table[1, 7] = "Fc mm<sup>2</sup><br>Ft mm<sup>2</sup><br>Fbx-x mm<sup>2</sup><br>Fsx-x mm<sup>2</sup><br>Kd mm<sup>2</sup>";
                table[1, 8] = "T kN<br>C kN<br>Mb kNm<br>Qx kN";
                table[1, 9] = "曲げ圧縮<br>曲げ引張<br>せん断<br>OKorNG";

                // The load case is selected and the view refreshed again right before the result
                // arrays are read.
                SelectLoadCase();
                Movie.Movieins.Movie_refresh();

                int row = 0;
                // Storeys run from 0 and read w_floor[floor + 1], so w_floor needs floor_number +
                // 2 levels; storeys are labelled floor + 1.
                for (int floor = 0; floor <= mw.floor_number; floor++)
                {
                    for (int spring = 1; spring <= mw.SprInc; spring++)
                    {
                        if (!IsWall(spring))
                            continue;
                        int node = mw.S_i[spring];
                        int end = mw.S_j[spring];
                        // The wall belongs to the storey whose range [w_floor[floor],
                        // w_floor[floor + 1]) contains its lower end, so each wall is listed in
                        // one storey only.
                        bool onFloor = Math.Min(mw.z0[node], mw.z0[end]) < mw.w_floor[floor + 1] && Math.Min(mw.z0[node], mw.z0[end]) >= mw.w_floor[floor];
                        // b greater than h marks an X-direction wall and b less than h a
                        // Y-direction wall; a wall with b equal to h gets no row, though the count
                        // above included it.
                        bool alongX = mw.b[node] > mw.h[node];
                        if (!onFloor || !(alongX || mw.b[node] < mw.h[node]))
                            continue;

                        row++;
                        int r = row + 1;
                        // The coordinates here are written unrounded.
                        table[r, 0] = (floor + 1) + "階<br>" + (alongX ? "X" : "Y") + "方向壁<br>X:" + mw.x0[node] + "<br>Y:" + mw.y0[node];

                        if (hanging)
                        {
                            input.convert_ID(spring);
                            table[r, 1] = Math.Round(mw.b[node] * 1000d, 2) + "×" + Math.Round(mw.h[node] * 1000d, 2) + "<br>" + mw.parm_name[mw.c_ParmID[mw.springCLT[spring]]].ToString() + "<br>" + mw.species[spring] + "<br>Ⅲ(未)<br>なし<br>-";
                        }
                        else
                        {
                            table[r, 1] = Math.Round(mw.b[node] * 1000d, 2) + "×" + Math.Round(mw.h[node] * 1000d, 2) + "<br>" + mw.species[spring] + "<br>Ⅲ(未)<br>なし<br>-";
                        }

                        int parm = mw.ParmID[spring];
                        // Straight length between the end nodes in m, written in mm as both the
                        // strong-axis and weak-axis buckling length.
                        double length = Math.Sqrt(Math.Pow(mw.z0[end] - mw.z0[node], 2d) + Math.Pow(mw.y0[end] - mw.y0[node], 2d) + Math.Pow(mw.x0[end] - mw.x0[node], 2d));
                        table[r, 2] = "30<br>-<br>" + Math.Round(length * 1000d, 2) + "<br>" + Math.Round(length * 1000d, 2) + "<br>-";
                        // axis 0 is the strong axis and 1 the weak one; any other value leaves
                        // this cell null.
                        if (mw.axis[spring] == 0)
                            table[r, 3] = "有<br>強軸<br>1.0<br>1.0";
                        else if (mw.axis[spring] == 1)
                            table[r, 3] = "有<br>弱軸<br>1.0<br>1.0";

                        // b and h are in m, so section properties are in mm. For b 0.15 and h 0.9,
                        // the area is 135000 mm² and the inertia is 900 × 150³ / 12 = 253125000
                        // mm⁴, which gives a radius of 43.30 mm.
                        double area = 1e+06 * mw.b[node] * mw.h[node];
                        double inertia = mw.h[node] * 1000d * Math.Pow(mw.b[node] * 1000d, 3d) / 12d;
                        double modulus = mw.h[node] * 1000d * Math.Pow(mw.b[node] * 1000d, 2d) / 6d;
                        double radius = Math.Sqrt(inertia / area);
                        // Direction "Y" switches to the h-based inertia and modulus. Only walls
                        // recompute the radius from the switched inertia; hanging walls keep the
                        // first one.
                        if (Direction == "Y")
                        {
                            modulus = mw.b[node] * 1000d * Math.Pow(mw.h[node] * 1000d, 2d) / 6d;
                            inertia = mw.b[node] * 1000d * Math.Pow(mw.h[node] * 1000d, 3d) / 12d;
                        }
                        if (!hanging)
                            radius = Math.Sqrt(inertia / area);
                        // With the radius of 43.30 mm and a length of 2.8 m, the slenderness is
                        // 2800 / 43.30 = 64.66.
                        double slenderness = length * 1000d / radius;

                        // ck and cs use row 0 of the material arrays, whatever the axis. cs
                        // combines the length in m with b and h in mm.
                        double ck = Math.Sqrt(mw.c_Ec[parm, 0] * inertia / mw.c_G[parm, 0] / modulus);
                        double cs = Math.Sqrt(length * mw.b[node] * 1000d) / (mw.h[node] * 1000d);
                        // Ptype 0 divides every strength by 1.5, and other Ptype values keep full
                        // strength.
                        double safety = Ptype == 0 ? 1.5 : 1d;
                        double fc = mw.c_Fc[parm, 0] / 1e+06 / safety;
                        double ft = mw.c_Ft[parm, 0] / 1e+06 / safety;
                        double fb;
                        double fs;
                        // axis 0 reads column 0 of c_Fb and Fs, and any other axis reads column 1;
                        // Fs is indexed by spring, not by parameter set.
                        if (mw.axis[spring] == 0)
                        {
                            fb = mw.c_Fb[parm, 0] / 1e+06 / safety;
                            fs = mw.Fs[spring, 0] / 1e+06 / safety;
                        }
                        else
                        {
                            fb = mw.c_Fb[parm, 1] / 1e+06 / safety;
                            fs = mw.Fs[spring, 1] / 1e+06 / safety;
                        }

                        // cb stays 1 unless cs exceeds 10, exceeds ck and is at most 50; the
                        // middle branch evaluates to 1. For cs 20, ck 15 and fb 10, cb = 0.4 ×
                        // 3000 / (400 × 10) = 0.30.
                        double lateralConstant = 3000d;
                        double cb = 1d;
                        if (cs <= 10d)
                            cb = 1d;
                        else if (10d < cs && cs <= ck)
                            cb = 1d - 0d * Math.Pow(cs / ck, 4d);
                        else if (ck < cs && cs <= 50d)
                            cb = 0.4 * lateralConstant / (cs * cs * fb);

                        // Buckling reduction over slenderness: 1 up to 30, then linear, then 3000
                        // / λ², meeting at 0.3 at λ 100. λ 64.66 gives 1.3 − 0.6466 = 0.6534.
                        double eta;
                        if (slenderness <= 30d)
                            eta = 1d;
                        else if (slenderness <= 100d)
                            eta = 1.3 - 0.01 * slenderness;
                        else
                            eta = 3000d / slenderness / slenderness;

                        // Both area lines carry the same value, and so do both modulus lines.
                        table[r, 4] = Math.Round(area, 2) + "<br>" + Math.Round(area, 2) + "<br>" + Math.Round(modulus, 2) + "<br>" + Math.Round(modulus, 2);
                        table[r, 5] = Math.Round(slenderness, 2) + "<br>" + Math.Round(ck, 2) + "<br>" + Math.Round(cb, 2) + "<br>" + Math.Round(cs, 2) + "<br>" + Math.Round(radius, 2);
                        if (!hanging)
                            table[r, 5] += "<br>" + Math.Round(mw.c_R[spring], 2);
                        table[r, 6] = Math.Round(fc, 2) + "<br>" + Math.Round(ft, 2) + "<br>" + Math.Round(fb, 2) + "<br>" + Math.Round(fs, 2);
                        // Multiplying by safety again shows the strengths before the Ptype
                        // reduction; only the first value is forced to two decimals.
                        table[r, 7] = Math.Round(fc * safety, 2).ToString("0.00") + "<br>" + Math.Round(ft * safety, 2) + "<br>" + Math.Round(fb * safety, 2) + "<br>" + Math.Round(fs * safety, 2);

                        double moment;
                        double shear;
                        if (hanging)
                        {
                            // Moments in kNm are scaled by 1e6 to Nmm. Hanging walls use only my1,
                            // my2 and pz1, while walls take the largest of all four end moments
                            // and of pz1 and py1.
                            moment = Math.Max(Math.Abs(mw.my1[spring]), Math.Abs(mw.my2[spring])) * 1e+06;
                            shear = Math.Abs(mw.pz1[spring]);
                        }
                        else
                        {
                            moment = Math.Max(Math.Max(Math.Abs(mw.my1[spring]), Math.Abs(mw.my2[spring])), Math.Max(Math.Abs(mw.mz1[spring]), Math.Abs(mw.mz2[spring]))) * 1e+06;
                            shear = Math.Max(Math.Abs(mw.pz1[spring]), Math.Abs(mw.py1[spring]));
                        }
                        double tension = 0d;
                        double compression = 0d;
                        // Negative px1 is compression and anything else counts as tension, so a
                        // zero force is written as a tension of 0.
                        if (mw.px1[spring] < 0d)
                        {
                            compression = Math.Abs(mw.px1[spring]);
                            table[r, 8] = "-<br>" + Math.Round(compression, 2) + "<br>" + Math.Round(moment / 1e+06, 2) + "<br>" + Math.Round(shear, 2);
                        }
                        else
                        {
                            tension = Math.Abs(mw.px1[spring]);
                            table[r, 8] = Math.Round(tension, 2) + "<br>-<br>" + Math.Round(moment / 1e+06, 2) + "<br>" + Math.Round(shear, 2);
                        }

                        // Forces in kN are scaled by 1000 to N over the area in mm². For example,
                        // C 50 kN, A 135000, η 0.6534 and fc 10 give 0.0567 before the bending
                        // term M / Z / (cb × fb) is added.
                        double compressionRatio = compression / area / eta / fc * 1000d + moment / modulus / (cb * fb);
                        double tensionRatio = tension / area / ft * 1000d + moment / modulus / (cb * fb);
                        double shearRatio = shear / area / fs * 1000d;
                        // The order written is compression then tension, as in the column header.
                        table[r, 9] = Math.Round(compressionRatio, 2) + "<br>" + Math.Round(tensionRatio, 2) + "<br>" + Math.Round(shearRatio, 2)
                            + (tensionRatio < 1d && compressionRatio < 1d && shearRatio < 1d ? "<br>OK" : "<br>NG");
                    }
                }
                return table;
            }

            // Axial check table: columns are type 10 or 1200 members and walls are type-1000
            // members, each rising more than 0.01.
            string[,] AxialTable(bool columns)
            {
                bool IsMember(int spring)
                {
                    return Rise(spring) > 0.01 && (columns ? mw.typ[spring] == 10 || mw.typ[spring] == 1200 : mw.typ[spring] == 1000);
                }

                // Header columns 5 and 6 label snow cases, but no data row fills them.
                string[,] table = new string[2 + CountSprings(IsMember), 8];
                table[0, 1] = "断面条件";
                table[0, 4] = columns ? "短期" : "長期";
                table[0, 5] = columns ? "雪長期(拡張用)" : "雪長期";
                table[0, 6] = columns ? "雪短期(拡張用)" : "雪短期";
                table[0, 7] = "判定";
                table[1, 0] = "位置";
                table[1, 1] = "サイズ<br>樹種";
                table[1, 2] = "A (mm<sup>2</sup>)<br>lk (mm)<br>Fc (N/mm<sup>2</sup>)";
                table[1, 3] = "i <br>λ<br>Fk (N/mm<sup>2</sup>)";
                table[1, 4] = "N (kN)<br>許容Na (kN)<br>検定比";

                int row = 0;
                for (int floor = 1; floor <= mw.floor_number; floor++)
                {
                    for (int spring = 1; spring <= mw.SprInc; spring++)
                    {
                        if (!IsMember(spring))
                            continue;
                        // A column belongs to the storey whose range (w_floor[floor − 1],
                        // w_floor[floor]] holds its top end; a wall's top must equal
                        // w_floor[floor] exactly.
                        var top = Math.Max(mw.z0[mw.S_j[spring]], mw.z0[mw.S_i[spring]]);
                        if (columns ? !(top <= mw.w_floor[floor] && top > mw.w_floor[floor - 1]) : top != mw.w_floor[floor])
                            continue;

                        row++;
                        int r = row + 1;
                        int node = mw.S_i[spring];
                        int parm = mw.ParmID[spring];
                        // A section with b equal to h is labelled as running along Y.
                        table[r, 0] = Position(floor, spring, mw.b[node] >= mw.h[node]);
                        table[r, 1] = Math.Round(mw.b[node] * 1000d, 2) + "×" + Math.Round(mw.h[node] * 1000d, 2) + "<br>" + mw.species[spring] + "<br>" + mw.parm_name[parm];

                        double area = mw.b[node] * 1000d * (mw.h[node] * 1000d);
                        double length = Rise(spring) * 1000d;
                        double strength;
                        if (columns)
                            strength = mw.f_Fc[parm];
                        else
                            strength = mw.c_Fc[parm, mw.axis[spring]];
                        table[r, 2] = Math.Round(area, 2).ToString("0.00") + "<br>" + Math.Round(length, 2).ToString("0.00") + "<br>" + Math.Round(strength, 2);

                        // Radius about the larger dimension, from max³ × min / 12 over the area. A
                        // 120 × 120 section gives 207360000 / 12 / 14400 = 1200, so the radius is
                        // 34.64 mm.
                        double radius = Math.Sqrt(Math.Pow(Math.Max(mw.b[node], mw.h[node]) * 1000d, 3d) * (Math.Min(mw.b[node], mw.h[node]) * 1000d) / 12d / area);
                        double slenderness = length / radius;
                        // The Fk line repeats the same strength shown as Fc.
                        table[r, 3] = Math.Round(radius, 2) + "<br>" + Math.Round(slenderness, 2) + "<br>" + Math.Round(strength, 2);

                        // Column capacity is in kN, divided by 1.5 for Ptype 0. Wall capacity uses
                        // strength × area / 3, with strength converted from N/m², in kN.
                        double allowable;
                        if (columns)
                            allowable = strength * area / (Ptype == 0 ? 1.5 : 1d) / 1000d;
                        else
                            allowable = strength / 1e+06 * area / 3d / 1000d;
                        // The demand is the value at index 2 of t_px1 for this spring, kept with
                        // its sign, so any negative value passes as OK.
                        double ratio = mw.t_px1[spring, 2] / allowable;
                        table[r, 4] = Math.Round(mw.t_px1[spring, 2], 2) + "<br>" + Math.Round(allowable, 2) + "<br>" + Math.Round(ratio, 2);
                        table[r, 7] = ratio < 1d ? "OK" : "NG";
                    }
                }
                return table;
            }

            // True when both values lie inside the closed range of the bounds, given in either
            // order; Inside(2, 3, 4, 1) checks 1 to 4 and is true.
            bool Inside(double first, double second, double bound1, double bound2)
            {
                return first >= Math.Min(bound1, bound2) && second >= Math.Min(bound1, bound2)
                    && first <= Math.Max(bound1, bound2) && second <= Math.Max(bound1, bound2);
            }

            string[,] BeamTable()
            {
                bool IsBeam(int spring)
                {
                    // Beams are horizontal type 10 or 1200 members whose start node has a nonzero
                    // h.
                    return Rise(spring) < 0.01 && (mw.typ[spring] == 10 || mw.typ[spring] == 1200) && mw.h[mw.S_i[spring]] != 0d;
                }

                string[,] table = new string[2 + CountSprings(IsBeam), 7];
                table[0, 1] = "断面";
                table[0, 2] = "";
                table[0, 3] = "基準強度";
                table[0, 4] = "設計用応力";
                table[0, 5] = "たわみ";
                table[0, 6] = "検定";
                table[1, 0] = "位置";
                table[1, 1] = "サイズ<br>樹種";
                table[1, 2] = "Z(mm3)<br>A(mm2)<br>I(mm4)";
                table[1, 3] = "Fb(N/mm2)<br>Fs(N/mm2)<br>L(mm)";
                table[1, 4] = "M(kNm)<br>Q(kN)";
                table[1, 5] = "たわみ量δ(mm)<br>許容たわみδa(mm)";
                table[1, 6] = "M,Q,δ<br>検定";

                int row = 0;
                for (int floor = 1; floor <= mw.floor_number; floor++)
                {
                    for (int spring = 1; spring <= mw.SprInc; spring++)
                    {
                        int node = mw.S_i[spring];
                        int end = mw.S_j[spring];
                        // A beam is listed only on the storey whose level equals its start height
                        // exactly.
                        if (!IsBeam(spring) || mw.z0[node] != mw.w_floor[floor])
                            continue;

                        // The span defaults to 1 m. A type-10 beam whose two ends lie inside a
                        // frame's box on all three axes takes that frame's length, and the last
                        // such frame wins. A frame from (0,0,3) to (4,0,3) gives 4 m and an
                        // allowable deflection of 4 / 250 = 16 mm.
                        double span = 1d;
                        for (int frame = 1; frame <= mw.f_Inc; frame++)
                        {
                            if (Inside(mw.x0[end], mw.x0[node], mw.f_x1[frame], mw.f_x2[frame])
                                && Inside(mw.y0[end], mw.y0[node], mw.f_y1[frame], mw.f_y2[frame])
                                && Inside(mw.z0[end], mw.z0[node], mw.f_z1[frame], mw.f_z2[frame])
                                && mw.typ[spring] == 10)
                            {
                                span = Math.Sqrt((mw.f_x1[frame] - mw.f_x2[frame]) * (mw.f_x1[frame] - mw.f_x2[frame]) + (mw.f_y1[frame] - mw.f_y2[frame]) * (mw.f_y1[frame] - mw.f_y2[frame]) + (mw.f_z1[frame] - mw.f_z2[frame]) * (mw.f_z1[frame] - mw.f_z2[frame]));
                            }
                        }

                        row++;
                        int r = row + 1;
                        // Ends less than 0.01 apart in X mark a beam along Y; on the top storey
                        // such beams get their own label instead of Position.
                        bool alongY = Math.Abs(mw.x0[end] - mw.x0[node]) < 0.01;
                        if (alongY && floor == mw.floor_number)
                            table[r, 0] = "RF<br>X:" + Math.Round(mw.x0[node], 2) + "<br>Y:" + Math.Round(mw.y0[node], 2) + "m-" + Math.Round(mw.y0[end], 2) + "m";
                        else
                            table[r, 0] = Position(floor, spring, alongY);
                        table[r, 1] = Math.Round(mw.b[node] * 1000d, 2) + "×" + Math.Round(mw.h[node] * 1000d, 2) + "<br>" + mw.species[spring] + "<br>E95-F315(未)";

                        double modulus = mw.b[node] * 1000d * Math.Pow(mw.h[node] * 1000d, 2d) / 6d;
                        double inertia = mw.b[node] * 1000d * Math.Pow(mw.h[node] * 1000d, 3d) / 12d;
                        double area = mw.b[node] * 1000d * (mw.h[node] * 1000d);
                        double safety = Ptype == 0 ? 1.5 : 1d;
                        // Moment and shear are read at index spring, using the spring number as the
                        // index into my1, my2, py1 and pz1; the moment is the larger end moment.
                        double moment = Math.Max(Math.Abs(mw.my1[spring]), Math.Abs(mw.my2[spring]));
                        double shear = Math.Max(Math.Abs(mw.py1[spring]), Math.Abs(mw.pz1[spring]));
                        double fb = mw.f_Fb[mw.ParmID[spring]];
                        double fs = mw.f_Fs[mw.ParmID[spring]];
                        // Deflection is the larger end displacement between z0 and z, in m, and is
                        // written in mm.
                        double deflection = Math.Max(Math.Abs(mw.z0[end] - mw.z[end]), Math.Abs(mw.z0[node] - mw.z[node]));
                        // For M 5 kNm, fb 30 with Ptype 0 (20) and a 120 × 300 section (Z
                        // 1800000), the bending ratio is 5e6 / (20 × 1.8e6) = 0.14. The deflection
                        // ratio compares with span / 250.
                        double bendingRatio = moment * 1e+06 / (fb / safety * modulus);
                        double shearRatio = shear * 1000d / (fs / safety * area);
                        double deflectionRatio = deflection / (span / 250d);

                        table[r, 2] = Math.Round(modulus, 2) + "<br>" + Math.Round(area, 2) + "<br>" + Math.Round(inertia, 2);
                        table[r, 3] = Math.Round(fb / safety, 2) + "<br>" + Math.Round(fs / safety, 2);
                        table[r, 4] = Math.Round(moment, 2) + "<br>" + Math.Round(shear, 2);
                        table[r, 5] = Math.Round(deflection * 1000d, 2) + "<br>" + Math.Round(span / 250d * 1000d, 2);
                        table[r, 6] = Math.Round(bendingRatio, 2) + "<br>" + Math.Round(shearRatio, 2) + "<br>" + Math.Round(deflectionRatio, 2)
                            + (bendingRatio < 1d && shearRatio < 1d && deflectionRatio < 1d ? "<br>OK" : "<br>NG");
                    }
                }
                return table;
            }

            string[,] NewJointTable(int count, string memberHeader, string capacityHeader, string demandHeader, string demandHeaderRight)
            {
                // Joints fill two side-by-side blocks of six columns, so the row count is half the
                // count rounded up, plus one header row; 5 joints give 4 rows.
                string[,] table = new string[Convert.ToInt32(Math.Ceiling(count / 2d) + 1d), 12];
                table[0, 0] = "位置";
                table[0, 1] = memberHeader;
                table[0, 5] = "検定値";
                table[0, 6] = "位置";
                table[0, 7] = memberHeader;
                table[0, 11] = "検定値";
                // The kind header appears only for roottype 1 to 3, with the factor line added for
                // roottype 2, but JointKind writes the kind cell in every case.
                if (roottype >= 1 && roottype <= 3)
                {
                    string kindHeader = roottype == 2 ? "種別<br>割増係数" : "種別";
                    table[0, 2] = kindHeader;
                    table[0, 8] = kindHeader;
                }
                table[0, 3] = capacityHeader;
                table[0, 4] = demandHeader;
                table[0, 9] = capacityHeader;
                table[0, 10] = demandHeaderRight;
                return table;
            }

            void FillJoints(string[,] table, Func<int, bool> match, Action<int, int, int> writeRow)
            {
                int rows = table.GetLength(0);
                int row = 0;
                int column = 0;
                for (int floor = 0; floor <= mw.floor_number; floor++)
                {
                    for (int spring = 1; spring <= mw.SprInc; spring++)
                    {
                        if (!match(spring))
                            continue;
                        var bottom = Math.Min(mw.z0[mw.S_i[spring]], mw.z0[mw.S_j[spring]]);
                        if (!(bottom < mw.w_floor[floor + 1] && bottom >= mw.w_floor[floor]))
                            continue;

                        row++;
                        // When the row reaches the table length, filling wraps to row 1 of the
                        // right block. With 4 rows, the fourth joint goes to row 1 at column 6.
                        if (row == rows)
                        {
                            row = 1;
                            column += 6;
                        }
                        // A bottom nearer the storey's lower level is marked as the lower wall
                        // end, and a tie counts as the upper end.
                        string part = Math.Abs(bottom - mw.w_floor[floor]) < Math.Abs(bottom - mw.w_floor[floor + 1]) ? "<br>壁下部" : "<br>壁上部";
                        table[row, column] = (floor + 1) + "階\u3000X:" + mw.x0[mw.S_i[spring]] + ", Y：" + mw.y0[mw.S_i[spring]] + part;
                        writeRow(spring, row, column);
                    }
                }
            }

            // Kinds are tested in order: a bottom at or below 0.5 is wall-foundation (1), a bottom
            // within 0.5 of the top level is wall-roof (2), and anything else is kind 3. The
            // number picks the entry of Tens_factor.
            int JointKind(string[,] table, int row, int column, int spring)
            {
                var bottom = Math.Min(mw.z0[mw.S_i[spring]], mw.z0[mw.S_j[spring]]);
                if (bottom <= 0.5)
                {
                    table[row, column + 2] = "壁-基礎";
                    return 1;
                }
                if (Math.Abs(bottom - mw.w_floor[mw.floor_number]) <= 0.5)
                {
                    table[row, column + 2] = "壁-屋根";
                    return 2;
                }
                table[row, column + 2] = "壁-床or壁";
                return 3;
            }

            double JointFactor(string[,] table, int row, int column, int kind)
            {
                // Outside roottype 2 the factor is 1 and the kind cell is left as written. For
                // roottype 2, kind 1 with a factor of 1.2 shows as "壁-基礎<br>1.20".
                if (roottype != 2)
                    return 1d;
                double factor = Output.Tens_factor[kind];
                table[row, column + 2] = table[row, column + 2] + "<br>" + factor.ToString("0.00");
                return factor;
            }

            void WriteJointResult(string[,] table, int row, int column, double factor, double demand, double capacity)
            {
                // A zero capacity gives an infinite or NaN double ratio rather than an exception.
                table[row, column + 3] = capacity.ToString("0.00");
                table[row, column + 4] = Math.Round(demand, 2).ToString("0.00");
                table[row, column + 5] = Math.Round(factor * demand / capacity, 2).ToString("0.00");
            }
        }
    }
}
