using System;
using System.Reflection;
using System.Windows.Forms;

namespace PatrolMaster3
{
    public partial class AddNewOperator : Form
    {
        /// <summary>
        /// Each group of the permissions tree holds its permissions (PermisionsConsts), the tag of
        /// each node being the permission. Mono restores the tree's nodes from the resources
        /// without their children, so they are added here when missing.
        /// </summary>
        protected override void OnLoad(EventArgs e)
        {
            foreach (TreeNode group in treeView1.Nodes)
            {
                if (group.Nodes.Count > 0)
                {
                    continue;
                }
                foreach (FieldInfo field in typeof(PermisionsConsts).GetFields(BindingFlags.Public | BindingFlags.Static))
                {
                    string permission = (string)field.GetValue(null);
                    if (permission.StartsWith((string)group.Tag + "."))
                    {
                        TreeNode node = group.Nodes.Add(permission.Substring(((string)group.Tag).Length + 1));
                        node.Tag = permission;
                    }
                }
            }
            base.OnLoad(e);
        }
    }
}
