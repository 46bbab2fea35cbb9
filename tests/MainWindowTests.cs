/*
 * Opens the main window as the administrator and checks its folder tree: the net disk root tagged
 * "0" with four children, the last of them the inbox, and the local computer node. After a
 * subfolder is selected, every top-level node must still be hit-tested where it is drawn, and the
 * file list must show that subfolder's first entry.
 */
using System.Data;
using System.Linq;
using System.Windows.Forms;
using Microsoft.VisualStudio.TestTools.UnitTesting;

namespace userwebfiles.Tests
{
    [TestClass]
    public class MainWindowTests
    {
        [TestMethod]
        public void MainWindowOpensWithNetAndLocalTrees()
        {
            using (webFiles w = Session.Open(Session.Admin))
            {
                TreeView tree = Session.Get<TreeView>(w, "fileTreeView");
                Assert.AreEqual("华远科技网盘", tree.Nodes[0].Text);
                Assert.AreEqual("0", tree.Nodes[0].Tag);
                Assert.AreEqual("我的电脑", tree.Nodes[1].Text);
                TreeNode inbox = tree.Nodes[0].Nodes[tree.Nodes[0].Nodes.Count - 1];
                Assert.AreEqual("*inbox", inbox.Tag);
                Assert.AreEqual(4, tree.Nodes[0].Nodes.Count);

                Session.Select(w, "华远科技网盘\\研发项目");
                // 展开后树照常重画：每个节点画在它的位置上，点在那里得到的就是它
                foreach (TreeNode n in tree.Nodes[0].Nodes.Cast<TreeNode>().Concat(new[] { tree.Nodes[1] }))
                {
                    // GetNodeAt one pixel inside each node's Bounds must return that same node; a
                    // layout not redrawn after expanding would return another node or null.
                    Assert.AreSame(n, tree.GetNodeAt(n.Bounds.X + 1, n.Bounds.Y + 1), n.Text);
                }
                DataGridView grid = Session.Get<DataGridView>(w, "dgv_FileList");
                Assert.AreEqual("设计文档", grid.Rows[0].Cells[1].Value);
            }
        }
    }
}
