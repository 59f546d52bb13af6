/*
 * Walks a TreeView's nodes depth-first and appends each checked node's full path to a list the
 * caller supplies, in pre-order.
 */
using System.Collections.Generic;
using System.Net.NetworkInformation;
using System.Windows.Forms;
using System.Xml.Serialization;
using System.Runtime.CompilerServices;


namespace wallstat1
{
    public partial class contents : Form
    {


        // Рекурсивная функция для итерации через узлы TreeView
        internal static void CollectCheckedPaths(TreeNodeCollection nodes, List<string> result)
        {
            foreach (TreeNode node in nodes)
            {
                if (node.Checked)
                {
                    // FullPath joins ancestor texts with the tree's PathSeparator; the list is
                    // appended to and never cleared.
                    result.Add(node.FullPath);
                }
                // Recursion runs even for unchecked nodes, so checked descendants of unchecked
                // parents are still collected.
                CollectCheckedPaths(node.Nodes, result);
            }
        }

        
    }
}
