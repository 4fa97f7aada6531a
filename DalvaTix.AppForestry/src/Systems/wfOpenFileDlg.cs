/*
 * A Windows Forms dialog that lets the user pick a file by browsing a folder tree filled on
 * demand. Each subfolder gets one blank placeholder child so it shows as expandable, and
 * BeforeExpand replaces that placeholder with the real listing through PopulateNode. Selecting a
 * leaf that is not a directory stores its path in Result, sets DialogResult to OK and closes the
 * dialog. The Cancel button returns Cancel.
 */
using System;
using System.ComponentModel;
using System.Drawing;
using System.Windows.Forms;
using System.IO;
using System.Threading;

namespace DalvaTix.AppForestry.Systems
{
    public class wfOpenFileDlg : Form
    {
        private TreeView treeView1;
        private Button btnCancel;
        public string Result = "";

        private void PopulateNode(TreeNode node)
        {
            // The default root's text is already \, so joining it with the separator gives
            // \\Windows for a child Windows. Collapsing the doubled backslash restores \Windows.
            string path = node.FullPath.Replace(@"\\", @"\");
            string [] dirs = Directory.GetDirectories(path);
            foreach (string f in dirs)
            {
                TreeNode tn = node.Nodes.Add(Path.GetFileName(f));
                tn.Nodes.Add("");
            }

            // Only files are filtered by mask, which defaults to "*". Directories are always
            // listed.
            string [] files = Directory.GetFiles(path, mask);
            foreach (string f in files)
                node.Nodes.Add(Path.GetFileName(f));
        }

        private string mask = "*";
        public wfOpenFileDlg()
        {
            InitializeComponent();

            TreeNode tn = treeView1.Nodes.Add(@"\");
            PopulateNode(tn);
            tn.Expand();
        }

        /// <summary>
        /// Roots the tree at path and lists only files matching mask. The mask is set before
        /// PopulateNode so the first listing already uses it.
        /// </summary>
        public wfOpenFileDlg(string path, string mask)
        {
            InitializeComponent();
            this.mask = mask;
            TreeNode tn = treeView1.Nodes.Add(path);
            PopulateNode(tn);
            tn.Expand();
        }


        private void treeView1_AfterSelect(object sender, TreeViewEventArgs e)
        {
            // Only a node with no children counts as a file. A folder that has not been expanded
            // still holds its placeholder, and an expanded empty folder, which also has no children,
            // is skipped because its path is a directory.
            if (e.Node.Nodes.Count == 0 && !Directory.Exists(e.Node.FullPath.Replace(@"\\", @"\")))
            {
                Application.DoEvents();
                Thread.Sleep(100);

                Result = e.Node.FullPath.Replace(@"\\", @"\");
                DialogResult = DialogResult.OK;
                Close();
            }
        }

        private void treeView1_BeforeExpand(object sender, TreeViewCancelEventArgs e)
        {
            // A lone blank child marks a folder that has not been filled yet. Folders already
            // filled are left alone, so expanding them again adds no duplicates.
            if (e.Node.Nodes.Count == 1 && e.Node.Nodes[0].Text.Trim() == "")
            {
                e.Node.Nodes.Clear();
                PopulateNode(e.Node);
            }
        }

        /// <summary>
        /// Clean up any resources being used.
        /// </summary>
        protected override void Dispose(bool disposing)
        {
            if (disposing && (components != null))
            {
                components.Dispose();
            }

            base.Dispose(disposing);
        }

        #region Windows Form Designer generated code

        /// <summary>
        /// Required method for Designer support - do not modify
        /// the contents of this method with the code editor.
        /// </summary>
        private System.ComponentModel.IContainer components = null;

        private void InitializeComponent()
        {
            this.treeView1 = new System.Windows.Forms.TreeView();
            this.btnCancel = new System.Windows.Forms.Button();
            this.SuspendLayout();
            // 
            // treeView1
            // 
            this.treeView1.Location = new System.Drawing.Point(4, 4);
            this.treeView1.Name = "treeView1";
            this.treeView1.PathSeparator = @"\";
            this.treeView1.Size = new System.Drawing.Size(233, 255);
            this.treeView1.TabIndex = 0;
            this.treeView1.BeforeExpand += new TreeViewCancelEventHandler(treeView1_BeforeExpand);
            this.treeView1.AfterSelect += new TreeViewEventHandler(treeView1_AfterSelect);
            // 
            // btnCancel
            // 
            this.btnCancel.DialogResult = System.Windows.Forms.DialogResult.Cancel;
            this.btnCancel.Font = new System.Drawing.Font("Tahoma", 14F, System.Drawing.FontStyle.Bold);
            this.btnCancel.Location = new System.Drawing.Point(4, 265);
            this.btnCancel.Name = "btnCancel";
            this.btnCancel.Size = new System.Drawing.Size(117, 26);
            this.btnCancel.TabIndex = 1;
            this.btnCancel.Text = "Скасувати";
            // 
            // wfOpenFileDlg
            // 
            this.AutoScaleDimensions = new System.Drawing.SizeF(96F, 96F);
            this.AutoScaleMode = System.Windows.Forms.AutoScaleMode.Dpi;
            this.ClientSize = new System.Drawing.Size(240, 294);
            this.Controls.Add(this.btnCancel);
            this.Controls.Add(this.treeView1);
            this.Name = "wfOpenFileDlg";
            this.Text = "Вiдкрити файл";
            this.ResumeLayout(false);
        }

        #endregion
    }
}
