/*
 * Fills the form's tree view with the chapter outline of a structural calculation report, choosing
 * one of four fixed outlines. The constructor lays out the form and derives an outline type from
 * the static values Output.route and mw.ver. It passes that type to set_contents, which clears the
 * tree and rebuilds it node by node. Every outline is one root whose first child is 目次, followed
 * by numbered chapters, and each of the four cases ends by expanding the whole tree. Output.route
 * and mw.ver are read only in the constructor, so a later change to them shows only after another
 * set_contents call or a new form.
 */
using System;
using System.Windows.Forms;
using System.Drawing;

namespace wallstat1
{
    public partial class contents : Form
    {
        /// <summary>
        /// Selects which report tree set_contents builds. The constructor only ever assigns 2, 3 or
        /// 4, so the case 1 tree is reached only by calling set_contents(1) directly.
        /// </summary>
        int type;
        public static bool dammy1 = false;

        /// <summary>
        /// The layout is sized before the tree is filled. resize() reads Width and Height while
        /// they still hold the designer values, so moving it after a later size change would
        /// compound the scaling.
        /// </summary>
        public contents()
        {
            // Must run first: set_contents uses treeView1, and resize() reads the designer's Width
            // and Height, both set up by the designer code run here.
            InitializeComponent();
            resize();
            // The route is tested before the edition, so route 2 always gets the type 2 tree
            // whatever mw.ver holds. Only when the route is not 2 does mw.ver == "N" choose type
            // 4. Anything else falls to type 3.
            if (Output.route == 2)
            {
                // Route 2 builds the nine-chapter outline. Case 3 shares its chapters 3 to 9 and
                // adds chapters 10 to 12.
                type = 2;//CLT400年
            }
            else if (mw.ver == "N")
            {
                // Type 4 builds the shortest outline, four chapters, beginning with the floor and
                // framing plans instead of the building overview.
                type = 4;
            }
            else
            {
                // Type 3 builds the twelve-chapter outline, the only one with greyed nodes.
                type = 3; //CLT200年
            }
            // The field is passed as the argument, and inside set_contents the parameter of the
            // same name hides the field. A later call such as set_contents(1) rebuilds the tree
            // without changing the field.
            set_contents(type);
        }

        /// <summary>
        /// Rebuilds the whole tree from scratch. Any type outside 1 to 4 returns after the clear
        /// and leaves an empty tree. Nodes are reached by position, so a chapter's index must equal
        /// its chapter number. "目次" is added first at index 0, which puts chapter k at
        /// Nodes[0].Nodes[k]. Inserting or removing a node above a later index lookup shifts every
        /// node after it.
        /// </summary>
        public void set_contents(int type)
        {
            // Clearing first lets this be called again with another type without the two trees
            // mixing.
            treeView1.Nodes.Clear();
            // Every lookup after an Add assumes the new node was appended at the end of its
            // collection. If the tree view's Sorted property were set, nodes would be inserted in
            // text order and the positional lookups would reach the wrong nodes.
            switch (type)
            {
                // Listed first, default still only takes values with no case label, since a C#
                // switch does not match its labels in order.
                default:
                    return;

                // Case 1 keeps no locals for chapters or sections. Each Add spells out the whole
                // path from the root, such as Nodes[0].Nodes[5].Nodes[1] for 5.2, so every path
                // has to be checked by hand after any insertion.
                case 1:
                    treeView1.Nodes.Add("許容応力度計算書");
                    treeView1.Nodes[0].Nodes.Add("目次");
                    treeView1.Nodes[0].Nodes.Add("1. 建築物の概要と構造設計方針");
                    treeView1.Nodes[0].Nodes[1].Nodes.Add("1.1. 建築物の概要");
                    treeView1.Nodes[0].Nodes[1].Nodes.Add("1.2. 構造計算方針");
                    treeView1.Nodes[0].Nodes[1].Nodes.Add("1.3. 仕様規定と構造計算の検討必要項目チェックリスト");
                    treeView1.Nodes[0].Nodes.Add("2. 使用構造材料一覧表");
                    treeView1.Nodes[0].Nodes[2].Nodes.Add("2.1. 使用構造材料一覧表");
                    treeView1.Nodes[0].Nodes[2].Nodes.Add("2.2. 使用する材料の許容応力度等");
                    treeView1.Nodes[0].Nodes.Add("3. 略伏図と略軸組図");
                    treeView1.Nodes[0].Nodes[3].Nodes.Add("3.1. 柱壁伏図");
                    treeView1.Nodes[0].Nodes[3].Nodes.Add("3.2. 基礎伏図、梁伏図");
                    treeView1.Nodes[0].Nodes[3].Nodes.Add("3.3. 略軸組図");
                    // A leaf, but it still fixes the indices after it. Without it chapter 5 would
                    // land at index 4. The Nodes[5] lookup for 5.1 would then throw
                    // ArgumentOutOfRangeException, because index 5 would not exist yet.
                    treeView1.Nodes[0].Nodes.Add("4. 部材断面表");
                    treeView1.Nodes[0].Nodes.Add("5. 荷重・外力計算");
                    treeView1.Nodes[0].Nodes[5].Nodes.Add("5.1. 仮定荷重");
                    treeView1.Nodes[0].Nodes[5].Nodes[0].Nodes.Add("5.1.1. 固定荷重");
                    treeView1.Nodes[0].Nodes[5].Nodes[0].Nodes.Add("5.1.2. 積載荷重");
                    treeView1.Nodes[0].Nodes[5].Nodes[0].Nodes.Add("5.1.3. 積雪荷重");
                    treeView1.Nodes[0].Nodes[5].Nodes[0].Nodes.Add("5.1.4. 設計荷重");
                    // 5.2 takes index 1 within chapter 5 only because 5.1 went in first. The four
                    // Nodes[1] paths that follow depend on that order.
                    treeView1.Nodes[0].Nodes[5].Nodes.Add("5.2. 風圧力の計算");
                    treeView1.Nodes[0].Nodes[5].Nodes[1].Nodes.Add("5.2.1. 速度圧の計算");
                    treeView1.Nodes[0].Nodes[5].Nodes[1].Nodes.Add("5.2.2. 風力係数の計算");
                    treeView1.Nodes[0].Nodes[5].Nodes[1].Nodes.Add("5.2.3. 見付面積の計算");
                    treeView1.Nodes[0].Nodes[5].Nodes[1].Nodes.Add("5.2.4. 各層(階)の風圧力の計算");
                    treeView1.Nodes[0].Nodes[5].Nodes.Add("5.3. 地震力の計算");
                    treeView1.Nodes[0].Nodes[5].Nodes[2].Nodes.Add("5.3.1. 各層(階)の地震用荷重の計算");
                    treeView1.Nodes[0].Nodes[5].Nodes[2].Nodes.Add("5.3.2. Ai分布と各層(階)の地震力の計算");
                    treeView1.Nodes[0].Nodes[5].Nodes.Add("5.4. 柱軸力の計算");
                    treeView1.Nodes[0].Nodes[5].Nodes[3].Nodes.Add("5.4.1. 各層(階)の荷重分布図");
                    treeView1.Nodes[0].Nodes[5].Nodes[3].Nodes.Add("5.4.2. 柱軸力の計算(柱頭柱脚接合部の引抜力計算用)");
                    treeView1.Nodes[0].Nodes[5].Nodes[3].Nodes.Add("5.4.3. 柱軸力の計算(柱の座屈と土台のめり込み計算用)");
                    // Chapter 6 is at index 6: 目次 and chapters 1 to 5 occupy indices 0 to 5 by
                    // this point.
                    treeView1.Nodes[0].Nodes.Add("6. 施行令第46条関連の計算");
                    treeView1.Nodes[0].Nodes[6].Nodes.Add("6.1. 地震力に対する必要壁量の計算");
                    treeView1.Nodes[0].Nodes[6].Nodes.Add("6.2. 風圧力に対する必要壁量の計算");
                    treeView1.Nodes[0].Nodes[6].Nodes.Add("6.3. 存在壁量の計算");
                    treeView1.Nodes[0].Nodes[6].Nodes.Add("6.4. 壁量の検定(壁量充足率の計算)");
                    treeView1.Nodes[0].Nodes[6].Nodes.Add("6.5. 四分割法による壁配置の確認");
                    treeView1.Nodes[0].Nodes.Add("7. 水平力に対する応力計算と断面検定");
                    treeView1.Nodes[0].Nodes[7].Nodes.Add("7.1. 梁上に載る耐力壁の許容せん断耐力の低減計算");
                    treeView1.Nodes[0].Nodes[7].Nodes.Add("7.2. 鉛直構面の許容せん断耐力の計算");
                    treeView1.Nodes[0].Nodes[7].Nodes.Add("7.3. 鉛直構面の地震力、風圧力に対する検定");
                    treeView1.Nodes[0].Nodes[7].Nodes.Add("7.4. 水平構面の地震力、風圧力に対する検定");
                    treeView1.Nodes[0].Nodes[7].Nodes.Add("7.5. 柱頭柱脚接合部の引抜力の計算と接合金物の検定");
                    treeView1.Nodes[0].Nodes[7].Nodes.Add("7.6. 水平力に対する土台の曲げとアンカーボルトの検定");
                    treeView1.Nodes[0].Nodes.Add("8. 鉛直荷重及び局部風圧力に対する応力計算と断面算定");
                    treeView1.Nodes[0].Nodes[8].Nodes.Add("8.1. 横架材の曲げと使用上の支障に対する検討(たわみ量の検定)");
                    treeView1.Nodes[0].Nodes[8].Nodes.Add("8.2. 横架材のせん断に対する検定");
                    treeView1.Nodes[0].Nodes[8].Nodes.Add("8.3. 柱の座屈と面外風圧力に対する複合応力の検定");
                    treeView1.Nodes[0].Nodes[8].Nodes.Add("8.4. 長期柱軸力による土台のめり込みの検定");
                    treeView1.Nodes[0].Nodes[8].Nodes.Add("8.5. 短期柱軸力による土台のめり込みの検定");
                    treeView1.Nodes[0].Nodes[8].Nodes.Add("8.6. 軒、けらばの負の風圧に対する垂木断面及び垂木-軒桁接合部の検定");
                    treeView1.Nodes[0].Nodes.Add("9. 地盤と基礎の計算");
                    treeView1.Nodes[0].Nodes[9].Nodes.Add("9.1. 地盤の許容応力度の算定と基礎形式の選定");
                    treeView1.Nodes[0].Nodes[9].Nodes.Add("9.2. 接地圧の検定");
                    treeView1.Nodes[0].Nodes[9].Nodes.Add("9.3. 基礎ばりの長期及び短期の曲げとせん断に対する検定");
                    // A leaf and the last chapter, so nothing looks it up by index. A chapter
                    // appended after it would not disturb any earlier path.
                    treeView1.Nodes[0].Nodes.Add("10. 屋根ふき材等の検討");
                    // Runs once, after the last node is added. The tree is built collapsed, so
                    // without this call only the root would show.
                    treeView1.ExpandAll();
                    break;

                case 2:
                    // The root text here is the same as in case 3, so the root label alone does
                    // not tell the two outlines apart.
                    treeView1.Nodes.Add("CLT計算書");
                    treeView1.Nodes[0].Nodes.Add("目次");

                    // The chapter node is taken back by index right after its Add, so it must be
                    // index 1 here. The same pattern follows for each chapter below.
                    treeView1.Nodes[0].Nodes.Add("1. 建築物の概要"); TreeNode n0_1 = treeView1.Nodes[0].Nodes[1];
                    n0_1.Nodes.Add("1.1. 一般事項");
                    n0_1.Nodes.Add("1.2. 建築物概要");
                    n0_1.Nodes.Add("1.3. 平面図・立面図・矩形図");

                    // The local holds the node itself, so adding sections through n0_2 keeps
                    // working even if nodes are later inserted ahead of it. Only the index read on
                    // this line depends on position.
                    treeView1.Nodes[0].Nodes.Add("2. 構造設計概要"); TreeNode n0_2 = treeView1.Nodes[0].Nodes[2];
                    n0_2.Nodes.Add("2.1. 法適合チェックリスト");
                    n0_2.Nodes.Add("2.2. 設計ルート・応力割増率");
                    n0_2.Nodes.Add("2.3. 設計クライテリア");
                    n0_2.Nodes.Add("2.4. 使用プログラム概要概要");
                    n0_2.Nodes.Add("2.5. 準拠資料");

                    treeView1.Nodes[0].Nodes.Add("3. 使用構造材料一覧表"); TreeNode n0_3 = treeView1.Nodes[0].Nodes[3];
                    n0_3.Nodes.Add("3.1. 使用構造材料一覧");
                    n0_3.Nodes.Add("3.2. 材料定数及び材料強度");
                    n0_3.Nodes.Add("3.3. 許容応力度等");

                    // Chapter 4 has no children but still takes index 4, which is why chapter 5 is
                    // found at Nodes[5].
                    treeView1.Nodes[0].Nodes.Add("4. 略伏図と略軸組図");

                    treeView1.Nodes[0].Nodes.Add("5. 部材断面表");TreeNode n0_5 = treeView1.Nodes[0].Nodes[5];
                    n0_5.Nodes.Add("5.1. 基礎部材断面表");
                    n0_5.Nodes.Add("5.2. 柱・梁・CLTパネル断面表");
                    n0_5.Nodes.Add("5.3. CLTパネル接合部詳細図");
                    n0_5.Nodes.Add("5.4. 集成材接合部詳細図");

                    treeView1.Nodes[0].Nodes.Add("6. 荷重・外力計算書"); TreeNode n0_6 = treeView1.Nodes[0].Nodes[6];
                    n0_6.Nodes.Add("6.1. 固定荷重");
                    n0_6.Nodes.Add("6.2. 積載荷重");
                    n0_6.Nodes.Add("6.3. 積雪荷重");
                    n0_6.Nodes.Add("6.4. 風荷重");
                    n0_6.Nodes.Add("6.5. 地震力算定用重量及び地震荷重");
                    n0_6.Nodes.Add("6.6. 荷重の組み合わせ");

                    treeView1.Nodes[0].Nodes.Add("7. 応力計算書"); TreeNode n0_7 = treeView1.Nodes[0].Nodes[7];
                    // Sub-chapter indices start at 0 within their parent, so 7.1 is
                    // Nodes[7].Nodes[0] and 7.2 is Nodes[1].
                    n0_7.Nodes.Add("7.1. 解析モデル");TreeNode n0_7_1 = treeView1.Nodes[0].Nodes[7].Nodes[0];
                    n0_7_1.Nodes.Add("7.1.1. 解析モデル概要");
                    n0_7_1.Nodes.Add("7.1.2. CLTパネルのモデル化");
                    n0_7_1.Nodes.Add("7.1.3. 集成材のモデル化");
                    n0_7_1.Nodes.Add("7.1.4. 床パネルのモデル化");
                    n0_7_1.Nodes.Add("7.1.5. 接合部のモデル化");
                    // The section is read back through treeView1 rather than through n0_7. Both
                    // reach the same node, chapter 7's child at index 1.
                    n0_7.Nodes.Add("7.2. 応力解析結果");TreeNode n0_7_2 = treeView1.Nodes[0].Nodes[7].Nodes[1];
                    n0_7_2.Nodes.Add("7.2.1. 長期荷重時");
                    n0_7_2.Nodes.Add("7.2.2. 短期荷重時(地震_X方向)");
                    n0_7_2.Nodes.Add("7.2.3. 短期荷重時(地震_Y方向)");
                    n0_7_2.Nodes.Add("7.2.4. 支点反力図");

                    // Each section of chapter 8 sits at its number minus one, 8.1 at 0 to 8.4 at
                    // 3, and each gets its own local for its children.
                    treeView1.Nodes[0].Nodes.Add("8. 断面計算書"); TreeNode n0_8 = treeView1.Nodes[0].Nodes[8];
                    n0_8.Nodes.Add("8.1. CLTパネルの断面検定"); TreeNode n0_8_1 = treeView1.Nodes[0].Nodes[8].Nodes[0];
                    n0_8_1.Nodes.Add("8.1.1. CLTパネル検定式");
                    n0_8_1.Nodes.Add("8.1.2. 壁パネルの検定");
                    n0_8_1.Nodes.Add("8.1.3. 垂れ壁パネルの検定");
                    n0_8_1.Nodes.Add("8.1.4. 床パネルの検定");
                    n0_8.Nodes.Add("8.2. 集成材の断面検定");TreeNode n0_8_2 = treeView1.Nodes[0].Nodes[8].Nodes[1];
                    n0_8_2.Nodes.Add("8.2.1. 集成材の検定式");
                    n0_8_2.Nodes.Add("8.2.2. 柱の検定");
                    n0_8_2.Nodes.Add("8.2.3. 横架材の検定");
                    n0_8.Nodes.Add("8.3. CLTパネル接合部の検定");TreeNode n0_8_3 = treeView1.Nodes[0].Nodes[8].Nodes[2];
                    n0_8_3.Nodes.Add("8.3.1. CLTパネル接合部の検定式");
                    n0_8_3.Nodes.Add("8.3.2. CLTパネル接合部の検定");
                    n0_8.Nodes.Add("8.4. 集成材接合部の検定");TreeNode n0_8_4 = treeView1.Nodes[0].Nodes[8].Nodes[3];
                    n0_8_4.Nodes.Add("8.4.1. 集成材接合部の検定式");
                    n0_8_4.Nodes.Add("8.4.2. 集成材接合部の検定");

                    // The last chapter of this outline: nine chapters in all, no greyed nodes, and
                    // nothing added after it.
                    treeView1.Nodes[0].Nodes.Add("9. 層間変形角計算書"); TreeNode n0_9 = treeView1.Nodes[0].Nodes[9];
                    n0_9.Nodes.Add("9.1. 層間変形角");
                    n0_9.Nodes.Add("9.2. 偏心率");
                    n0_9.Nodes.Add("9.3. 重心・剛心図");
                    n0_9.Nodes.Add("9.4. 剛性率");
                    treeView1.ExpandAll();
                    break;

                case 3:
                    // Chapters 3 to 9 below repeat case 2 line for line with m-prefixed locals.
                    // The outlines differ in 1.3, in the whole of chapter 2, and in chapters 10 to
                    // 12, which only this case adds. A change to a shared chapter has to be made
                    // in both cases.
                    treeView1.Nodes.Add("CLT計算書");
                    treeView1.Nodes[0].Nodes.Add("目次");

                    // Here 1.3 reads 設計図書, where case 2 has 平面図・立面図・矩形図. 1.1 and 1.2 match.
                    treeView1.Nodes[0].Nodes.Add("1. 建築物の概要"); TreeNode m0_1 = treeView1.Nodes[0].Nodes[1];
                    m0_1.Nodes.Add("1.1. 一般事項");
                    m0_1.Nodes.Add("1.2. 建築物概要");
                    m0_1.Nodes.Add("1.3. 設計図書");

                    treeView1.Nodes[0].Nodes.Add("2. 構造設計概要"); TreeNode m0_2 = treeView1.Nodes[0].Nodes[2];
                    // m0_2_1 is read while 2.1 is still chapter 2's only child, so Nodes[0] is
                    // certain to be it. Its two children are added through the local, which would
                    // work whether they went in before or after 2.2.
                    m0_2.Nodes.Add("2.1. 構造設計方針"); TreeNode m0_2_1 = treeView1.Nodes[0].Nodes[2].Nodes[0];
                    m0_2_1.Nodes.Add("2.1.1. 上部構造");
                    m0_2_1.Nodes.Add("2.1.2. 基礎構造");
                    m0_2.Nodes.Add("2.2. 構造計算ルート");
                    m0_2.Nodes.Add("2.3. 設計クライテリア");
                    m0_2.Nodes.Add("2.4. 応力解析概要");
                    m0_2.Nodes.Add("2.5. 準拠資料");

                    treeView1.Nodes[0].Nodes.Add("3. 使用構造材料一覧表"); TreeNode m0_3 = treeView1.Nodes[0].Nodes[3];
                    m0_3.Nodes.Add("3.1. 使用構造材料一覧");
                    m0_3.Nodes.Add("3.2. 材料定数及び材料強度");
                    m0_3.Nodes.Add("3.3. 許容応力度等");

                    // A leaf at index 4, as in case 2. Because of it, m0_5 on the next line is
                    // read at index 5.
                    treeView1.Nodes[0].Nodes.Add("4. 略伏図と略軸組図");

                    treeView1.Nodes[0].Nodes.Add("5. 部材断面表"); TreeNode m0_5 = treeView1.Nodes[0].Nodes[5];
                    m0_5.Nodes.Add("5.1. 基礎部材断面表");
                    m0_5.Nodes.Add("5.2. 柱・梁・CLTパネル断面表");
                    m0_5.Nodes.Add("5.3. CLTパネル接合部詳細図");
                    m0_5.Nodes.Add("5.4. 集成材接合部詳細図");

                    treeView1.Nodes[0].Nodes.Add("6. 荷重・外力計算書"); TreeNode m0_6 = treeView1.Nodes[0].Nodes[6];
                    m0_6.Nodes.Add("6.1. 固定荷重");
                    m0_6.Nodes.Add("6.2. 積載荷重");
                    m0_6.Nodes.Add("6.3. 積雪荷重");
                    m0_6.Nodes.Add("6.4. 風荷重");
                    m0_6.Nodes.Add("6.5. 地震力算定用重量及び地震荷重");
                    m0_6.Nodes.Add("6.6. 荷重の組み合わせ");

                    treeView1.Nodes[0].Nodes.Add("7. 応力計算書"); TreeNode m0_7 = treeView1.Nodes[0].Nodes[7];
                    m0_7.Nodes.Add("7.1. 解析モデル"); TreeNode m0_7_1 = treeView1.Nodes[0].Nodes[7].Nodes[0];
                    m0_7_1.Nodes.Add("7.1.1. 解析モデル概要");
                    m0_7_1.Nodes.Add("7.1.2. CLTパネルのモデル化");
                    m0_7_1.Nodes.Add("7.1.3. 集成材のモデル化");
                    m0_7_1.Nodes.Add("7.1.4. 床パネルのモデル化");
                    m0_7_1.Nodes.Add("7.1.5. 接合部のモデル化");
                    m0_7.Nodes.Add("7.2. 応力解析結果"); TreeNode m0_7_2 = treeView1.Nodes[0].Nodes[7].Nodes[1];
                    m0_7_2.Nodes.Add("7.2.1. 長期荷重時");
                    m0_7_2.Nodes.Add("7.2.2. 短期荷重時(地震_X方向)");
                    m0_7_2.Nodes.Add("7.2.3. 短期荷重時(地震_Y方向)");
                    m0_7_2.Nodes.Add("7.2.4. 支点反力図");

                    treeView1.Nodes[0].Nodes.Add("8. 断面計算書"); TreeNode m0_8 = treeView1.Nodes[0].Nodes[8];
                    m0_8.Nodes.Add("8.1. CLTパネルの断面検定"); TreeNode m0_8_1 = treeView1.Nodes[0].Nodes[8].Nodes[0];
                    m0_8_1.Nodes.Add("8.1.1. CLTパネル検定式");
                    m0_8_1.Nodes.Add("8.1.2. 壁パネルの検定");
                    m0_8_1.Nodes.Add("8.1.3. 垂れ壁パネルの検定");
                    m0_8_1.Nodes.Add("8.1.4. 床パネルの検定");
                    m0_8.Nodes.Add("8.2. 集成材の断面検定"); TreeNode m0_8_2 = treeView1.Nodes[0].Nodes[8].Nodes[1];
                    m0_8_2.Nodes.Add("8.2.1. 集成材の検定式");
                    m0_8_2.Nodes.Add("8.2.2. 柱の検定");
                    m0_8_2.Nodes.Add("8.2.3. 横架材の検定");
                    m0_8.Nodes.Add("8.3. CLTパネル接合部の検定"); TreeNode m0_8_3 = treeView1.Nodes[0].Nodes[8].Nodes[2];
                    m0_8_3.Nodes.Add("8.3.1. CLTパネル接合部の検定式");
                    m0_8_3.Nodes.Add("8.3.2. CLTパネル接合部の検定");
                    m0_8.Nodes.Add("8.4. 集成材接合部の検定"); TreeNode m0_8_4 = treeView1.Nodes[0].Nodes[8].Nodes[3];
                    m0_8_4.Nodes.Add("8.4.1. 集成材接合部の検定式");
                    m0_8_4.Nodes.Add("8.4.2. 集成材接合部の検定");

                    treeView1.Nodes[0].Nodes.Add("9. 層間変形角計算書"); TreeNode m0_9 = treeView1.Nodes[0].Nodes[9];
                    m0_9.Nodes.Add("9.1. 層間変形角");
                    m0_9.Nodes.Add("9.2. 偏心率");
                    m0_9.Nodes.Add("9.3. 重心・剛心図");
                    m0_9.Nodes.Add("9.4. 剛性率");

                    // Chapter 10 is at index 10. Its sections sit at their number minus one, so
                    // 10.2 is Nodes[1], 10.3 is Nodes[2] and 10.4 is Nodes[3], the paths used for
                    // m0_10_2 to m0_10_4.
                    treeView1.Nodes[0].Nodes.Add("10. 保有水平耐力計算書"); TreeNode m0_10 = treeView1.Nodes[0].Nodes[10];
                    m0_10.Nodes.Add("10.1. 計算方針");
                    m0_10.Nodes.Add("10.2. 解析モデル"); TreeNode m0_10_2 = treeView1.Nodes[0].Nodes[10].Nodes[1];
                    m0_10_2.Nodes.Add("10.2.1. 解析モデル概要");
                    m0_10_2.Nodes.Add("10.2.2. 解析諸元");
                    m0_10_2.Nodes.Add("10.2.3. CLTパネルの復元力特性");
                    m0_10_2.Nodes.Add("10.2.4. 接合部の復元力特性");
                    m0_10.Nodes.Add("10.3. 増分解析結果"); TreeNode m0_10_3 = treeView1.Nodes[0].Nodes[10].Nodes[2];
                    m0_10_3.Nodes.Add("10.3.1. 保有水平耐力時の応力図(X方向)");
                    m0_10_3.Nodes.Add("10.3.2. 保有水平耐力時の応力図(Y方向)");
                    m0_10_3.Nodes.Add("10.3.3. 保有水平耐力時の検討");
                    m0_10_3.Nodes.Add("10.3.4. 保有水平耐力時の支点反力図");
                    m0_10_3.Nodes.Add("10.3.5. 層せん断力-層間変形関係");
                    m0_10.Nodes.Add("10.4. 必要保有水平耐力と保有水平耐力"); TreeNode m0_10_4 = treeView1.Nodes[0].Nodes[10].Nodes[3];
                    m0_10_4.Nodes.Add("10.4.1. Dsの設定");
                    m0_10_4.Nodes.Add("10.4.2. 必要保有水平耐力と保有水平耐力");

                    // Chapter 11 sits at index 11 only because chapters 1 to 10 and "目次" come
                    // before it, 12 nodes in all.
                    treeView1.Nodes[0].Nodes.Add("11. 基礎の計算書(未実装)"); TreeNode m0_11 = treeView1.Nodes[0].Nodes[11];
                    m0_11.Nodes.Add("11.1. 基礎の設計方針");
                    m0_11.Nodes.Add("11.2. 想定地盤と地耐力");
                    // 11.3 is at index 2 because the leaves 11.1 and 11.2 were added before it.
                    // 11.4 and 11.5 follow at 3 and 4, the indices the greying lines below rely
                    // on.
                    m0_11.Nodes.Add("11.3. 解析モデル"); TreeNode m0_11_3 = treeView1.Nodes[0].Nodes[11].Nodes[2];
                    m0_11_3.Nodes.Add("11.3.1. 地盤バネの算定");
                    m0_11_3.Nodes.Add("11.3.2. 解析モデル");
                    m0_11.Nodes.Add("11.4. 応力解析結果"); TreeNode m0_11_4 = treeView1.Nodes[0].Nodes[11].Nodes[3];
                    m0_11_4.Nodes.Add("11.4.1. 長期荷重時");
                    m0_11_4.Nodes.Add("11.4.2. 短期荷重時(地震_X方向)");
                    m0_11_4.Nodes.Add("11.4.3. 短期荷重時(地震_Y方向)");
                    m0_11_4.Nodes.Add("11.4.4. 極めて稀に発生する地震時(地震_X方向)");
                    m0_11_4.Nodes.Add("11.4.5. 極めて稀に発生する地震時(地震_Y方向");
                    m0_11.Nodes.Add("11.5. 検定"); TreeNode m0_11_5 = treeView1.Nodes[0].Nodes[11].Nodes[4];
                    m0_11_5.Nodes.Add("11.5.1. 接地圧の検定");
                    m0_11_5.Nodes.Add("11.5.2. 基礎梁の検定");
                    m0_11_5.Nodes.Add("11.5.3. 耐圧版の検定");
                    m0_11_5.Nodes.Add("11.5.4. 滑動の検討");
                    // Every node of chapter 11 is greyed one by one, because BackColor on a parent
                    // does not carry to its children. The paths follow the add order above:
                    // Nodes[2] is 11.3, Nodes[3] is 11.4 with five children, and Nodes[4] is 11.5
                    // with four. A child added to any of these needs its own line here.
                    m0_11.BackColor = Color.LightGray;
                    m0_11.Nodes[0].BackColor = Color.LightGray;
                    m0_11.Nodes[1].BackColor = Color.LightGray;
                    m0_11.Nodes[2].BackColor = Color.LightGray;
                    m0_11.Nodes[2].Nodes[0].BackColor = Color.LightGray;
                    m0_11.Nodes[2].Nodes[1].BackColor = Color.LightGray;
                    m0_11.Nodes[3].BackColor = Color.LightGray;
                    m0_11.Nodes[3].Nodes[0].BackColor = Color.LightGray;
                    m0_11.Nodes[3].Nodes[1].BackColor = Color.LightGray;
                    m0_11.Nodes[3].Nodes[2].BackColor = Color.LightGray;
                    m0_11.Nodes[3].Nodes[3].BackColor = Color.LightGray;
                    m0_11.Nodes[3].Nodes[4].BackColor = Color.LightGray;
                    m0_11.Nodes[4].BackColor = Color.LightGray;
                    m0_11.Nodes[4].Nodes[0].BackColor = Color.LightGray;
                    m0_11.Nodes[4].Nodes[1].BackColor = Color.LightGray;
                    m0_11.Nodes[4].Nodes[2].BackColor = Color.LightGray;
                    m0_11.Nodes[4].Nodes[3].BackColor = Color.LightGray;

                    // Chapter 12 is at index 12 and is the last node of this outline. Its heading
                    // carries the same 未実装 suffix as chapter 11.
                    treeView1.Nodes[0].Nodes.Add("12. 屋根ふき材等計算書(未実装)"); TreeNode m0_12 = treeView1.Nodes[0].Nodes[12];
                    m0_12.Nodes.Add("12.1. 検討方針");
                    m0_12.Nodes.Add("12.2. 風圧力Wの算定");
                    m0_12.Nodes.Add("12.3. ガラスの必要厚さの算定");
                    // Chapter 12 is greyed the same way, one line per node: itself and its three
                    // children.
                    m0_12.BackColor = Color.LightGray;
                    m0_12.Nodes[0].BackColor = Color.LightGray;
                    m0_12.Nodes[1].BackColor = Color.LightGray;
                    m0_12.Nodes[2].BackColor = Color.LightGray;
                    // Only chapters 11 and 12 are greyed. Every other node of the outline keeps
                    // the tree view's own colour.
                    treeView1.ExpandAll();
                    break;


                case 4:
                    // This root gets its own text. Its chapters reuse sections from the other
                    // outlines under new numbers: 2.1's children match 7.2.1 to 7.2.4, chapter 3
                    // matches chapter 9, and chapter 4 matches 10.3 and 10.4 of case 3.
                    treeView1.Nodes.Add("構造計算書");
                    treeView1.Nodes[0].Nodes.Add("目次");

                    // In this tree the chapter numbers restart at 1, so chapter k is still at
                    // index k with "目次" at 0.
                    treeView1.Nodes[0].Nodes.Add("1. 略伏図と略軸組図");

                    // nnn1 holds chapter 2, and nn11 and nn12 hold its sections 2.1 and 2.2. The
                    // digits in these locals do not follow the chapter numbers.
                    treeView1.Nodes[0].Nodes.Add("2. 応力計算書"); TreeNode nnn1 = treeView1.Nodes[0].Nodes[2];
                    // Headings in this tree are numbered without a trailing dot ("2.1", not
                    // "2.1."), unlike the other trees. Any code matching on node text has to allow
                    // for both forms.
                    nnn1.Nodes.Add("2.1 応力解析結果"); TreeNode nn11 = treeView1.Nodes[0].Nodes[2].Nodes[0];
                    nn11.Nodes.Add("2.1.1 長期荷重時");
                    nn11.Nodes.Add("2.1.2 短期荷重時(地震_X方向)");
                    nn11.Nodes.Add("2.1.3 短期荷重時(地震_Y方向)");
                    nn11.Nodes.Add("2.1.4 支点反力図");
                    // 2.2 is index 1 under chapter 2. The leaves 2.3 and 2.4 take indices 2 and 3.
                    nnn1.Nodes.Add("2.2 断面検定"); TreeNode nn12 = treeView1.Nodes[0].Nodes[2].Nodes[1];
                    nn12.Nodes.Add("2.2.1 柱の検定");
                    nn12.Nodes.Add("2.2.2 横架材の検定");
                    nnn1.Nodes.Add("2.3 壁の検定");
                    nnn1.Nodes.Add("2.4 接合部検定");

                    // Chapter 3 goes back to the dotted form such as "3.1.", so this one outline
                    // holds both numbering styles.
                    treeView1.Nodes[0].Nodes.Add("3. 層間変形角計算書"); TreeNode nnn2 = treeView1.Nodes[0].Nodes[3];
                    nnn2.Nodes.Add("3.1. 層間変形角");
                    nnn2.Nodes.Add("3.2. 偏心率");
                    nnn2.Nodes.Add("3.3. 重心・剛心図");
                    nnn2.Nodes.Add("3.4. 剛性率");

                    treeView1.Nodes[0].Nodes.Add("4. 保有水平耐力計算書"); TreeNode nnn3 = treeView1.Nodes[0].Nodes[4];
                    // 4.1 is index 0 and 4.2 index 1. The 目次 offset applies only among chapters,
                    // not among the sections inside them.
                    nnn3.Nodes.Add("4.1. 増分解析結果"); TreeNode nn31 = treeView1.Nodes[0].Nodes[4].Nodes[0];
                    nn31.Nodes.Add("4.1.1. 保有水平耐力時の応力図(X方向)");
                    nn31.Nodes.Add("4.1.2. 保有水平耐力時の応力図(Y方向)");
                    nn31.Nodes.Add("4.1.3. 保有水平耐力時の検討");
                    nn31.Nodes.Add("4.1.4. 保有水平耐力時の支点反力図");
                    nn31.Nodes.Add("4.1.5. 層せん断力-層間変形関係");
                    nnn3.Nodes.Add("4.2. 必要保有水平耐力と保有水平耐力"); TreeNode nn32 = treeView1.Nodes[0].Nodes[4].Nodes[1];
                    nn32.Nodes.Add("4.2.1. Dsの設定");
                    nn32.Nodes.Add("4.2.2. 必要保有水平耐力と保有水平耐力");
                    treeView1.ExpandAll();
                    break;
            }
        }
    }
}
