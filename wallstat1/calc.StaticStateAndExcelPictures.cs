/*
 * Holds the static state shared by the calc form: single string fields alongside five-slot arrays,
 * large preallocated numeric buffers, step counters and default settings. Because every field is
 * static, values persist across form instances and are allocated once when the type is first used.
 * Two helpers place an image on an Excel worksheet through COM interop and release their COM
 * wrappers in a finally block, so this happens even when Excel throws.
 */
using System;
using System.Windows.Forms;
using System.Runtime.InteropServices;

using Microsoft.Office.Interop.Excel;
using System.Runtime.CompilerServices;

namespace wallstat1
{
    public partial class calc : Form
    {
        private double d;

        /// <summary>
        /// Five slots, the same length as the five-element string arrays below.
        /// </summary>
        public static int[] moden = new int[5];

        public static Boolean push = false;
        public static string model = "";
        public static string parm = "";

        /// <summary>
        /// The scalar fields and the matching array are separate storage; assigning load1 does not
        /// change loadn[1], and the reverse also holds.
        /// </summary>
        public static string load = "";
        public static string load1 = "";
        public static string load2 = "";
        public static string load3 = "";
        public static string load4 = "";
        public static string[] loadn = { "", "", "", "", "" };

        public static string lname = "";
        public static string lname1 = "";
        public static string lname2 = "";
        public static string lname3 = "";
        public static string lname4 = "";
        public static string[] lnamen = { "", "", "", "", "" };

        public static string trj = "";
        public static string trj1 = "";
        public static string trj2 = "";
        public static string trj3 = "";
        public static string trj4 = "";
        public static string[] trjn = { "", "", "", "", "" };

        public static string dataout = "";
        public static string dataout1 = "";
        public static string dataout2 = "";
        public static string dataout3 = "";
        public static string dataout4 = "";
        public static string[] dataoutn = { "", "", "", "", "" };

        public static string default1 = "";

        public static string mn = "";
        public static string mn1 = "";
        public static string mn2 = "";
        public static string mn3 = "";
        public static string mn4 = "";
        public static string[] mnn = { "", "", "", "", "" };

        public static string wave_filename = "";

        /// <summary>
        /// Each of these three arrays holds 1,000,000 × 3 doubles, about 24 MB. With wave_ax, about
        /// 8 MB, the buffers need roughly 80 MB as soon as the class is initialized.
        /// </summary>
        public static double[,] wave_a = new double[1000000, 3];
        public static double[,] wave_d = new double[1000000, 3];
        public static double[,] wave_v = new double[1000000, 3];
        public static double[] wave_ax = new double[1000000];
        public static double[] h = new double[10];
        /// <summary>
        /// Each 100,000-element double array takes about 800 KB. Indexes at or beyond 100,000 throw
        /// IndexOutOfRangeException.
        /// </summary>
        public static double[] T = new double[100000];
        public static double[] Sa = new double[100000];
        public static double[] Sd = new double[100000];
        public static double[] Sv = new double[100000];
        public static double[] Sah = new double[100000];
        public static double[] Sdh = new double[100000];
        public static double[] ay = new double[3];
        public static double[] ae = new double[3];
        public static double[] vy = new double[3];
        public static double[] y = new double[3];
        public static double[] Kx = new double[10];
        public static double[] Ky = new double[10];

        /// <summary>
        /// These arrays are 100,000 × 10 doubles, about 8 MB each, so the second index stays within
        /// 0 to 9.
        /// </summary>
        public static double[,] myu_x = new double[100000, 10];
        public static double[,] myu_y = new double[100000, 10];
        public static double[] single_myu_x = new double[100000];
        public static double[] single_myu_y = new double[100000];
        public static double[] single_dx1 = new double[100000];
        public static double[] single_dy1 = new double[100000];
        public static double[] single_Qx1 = new double[100000];
        public static double[] single_Qy1 = new double[100000];
        public static double[] single_Ax = new double[100000];
        public static double[] single_Ay = new double[100000];
        public static double[] single_dx = new double[100000];
        public static double[] single_dy = new double[100000];
        public static double[] single_h = new double[100000];
        public static double[] single_Fh = new double[100000];

        /// <summary>
        /// These int arrays have ten elements each, so valid indexes are 0 to 9.
        /// </summary>
        public static int[] damage_step = new int[10];
        public static int[] safe_step = new int[10];
        public static int[] Qu_step = new int[10];
        public static int[] C0_step = new int[10];
        public static int[] Ds_step = new int[10];
        public static int medium_step = 0;
        public static int large_step = 0;
        public static int ult_step = 0;
        public static int damage_min = 0;
        public static int safe_min = 0;
        public static int C0_min = 0;
        public static int Ds_min = 0;

        /// <summary>
        /// These arrays are fixed at 100 elements. The shown code has no check against a count such
        /// as imax.
        /// </summary>
        public static double[] w = new double[100];
        public static double[] Ai = new double[100];
        public static double[] sigma_w = new double[100];

        public static double[] Qun = new double[100];
        public static double[] Qu = new double[100];
        public static double[] Ci = new double[100];
        public static int imax = 0;

        public static int verify = 0;

        /// <summary>
        /// Defaults to 2 until other code assigns a value.
        /// </summary>
        public static int threads = 2;

        public static string grade_type = "S";

        public static string[] plot_x = new string[100];
        public static string[] plot_y = new string[100];

        public static bool Rstart = false;

        public static string[] plot_y1 = new string[100];
        public static string[] plot_y2 = new string[100];
        public static string[] plot_y3 = new string[100];
        public static string[] plot_y4 = new string[100];

        public static double[] x_max = new double[100];
        public static double[] y_max = new double[100];

        public static double[] wi = new double[100];
        public static double dl = 0;

        /// <summary>
        /// Matches any parameterless method that returns void.
        /// </summary>
        private delegate void PB();

        /// <summary>
        /// A null argument returns at once. FinalReleaseComObject drops the runtime wrapper's
        /// reference count to zero, so the wrapper must not be used afterwards. Any exception from
        /// the release is swallowed and never reaches the caller.
        /// </summary>
        internal static void ReleaseComObject(object comObj)
        {
            if (comObj == null) return;
            try { Marshal.FinalReleaseComObject(comObj); } catch { }
        }

        /// <summary>
        /// The image is embedded, not linked: the source file is not linked, and the picture is
        /// saved with the workbook. Position and size are in points. Only the .NET wrapper is
        /// released; the shape stays on the sheet. If AddPicture throws, pic is still null, so the
        /// release does nothing and the exception propagates.
        /// </summary>
        internal static void InsertPicture(Worksheet ws, string path, float left, float top, float width, float height)
        {
            Microsoft.Office.Interop.Excel.Shape pic = null;
            try
            {
                pic = ws.Shapes.AddPicture(path, Microsoft.Office.Core.MsoTriState.msoFalse,
                                           Microsoft.Office.Core.MsoTriState.msoTrue,
                                           left, top, width, height);
            }
            finally { ReleaseComObject(pic); }
        }

        /// <summary>
        /// Adds the same kind of embedded picture, then anchors a hyperlink at address on that
        /// shape.
        /// </summary>
        internal static void InsertPictureWithHyperlink(Worksheet ws, string imagePath, float left, float top, float width, float height, string address, string screenTip = null)
        {
            Microsoft.Office.Interop.Excel.Shape pic = null;
            Hyperlink link = null;
            try
            {
                pic = ws.Shapes.AddPicture(
                    imagePath,
                    Microsoft.Office.Core.MsoTriState.msoFalse,
                    Microsoft.Office.Core.MsoTriState.msoTrue,
                    left, top, width, height);

                // シェイプにハイパーリンクを張ると、クリックでそのURLへジャンプ
                link = (Hyperlink)ws.Hyperlinks.Add(pic, address, Type.Missing, Type.Missing, Type.Missing);
                // A null or empty screenTip leaves the tip Excel shows by default.
                if (!string.IsNullOrEmpty(screenTip)) link.ScreenTip = screenTip;
            }
            finally
            {
                // The hyperlink wrapper is released before the shape wrapper. Each is released
                // only if it was created, so a failure partway through releases just what exists.
                if (link != null) { Marshal.FinalReleaseComObject(link); }
                if (pic != null) { Marshal.FinalReleaseComObject(pic); }
            }
        }
    }
}
