/*
 * Shows an operation log in a grid and filters it on the client with three toolbar drop-downs. The
 * constructor loads the log once from a web service: the whole company's log for an admin, or only
 * the current user's log otherwise, in which case the user filter is hidden. Each drop-down
 * handler writes its clause into its own slot of Filters. SetFilter joins the non-empty slots, and
 * the result becomes the RowFilter on the first table's DefaultView. The two context-menu actions
 * change records on the server and then rerun all three handlers, so the current selections apply
 * to the changed data.
 */
using System;
using System.Data;
using System.Windows.Forms;

namespace userwebfiles
{
    public partial class Form_Log : Form
    {
        /// <summary>
        /// Slot 0 holds the user clause, slot 1 the time clause and slot 2 the action clause; an
        /// empty or null slot puts no limit on that column.
        /// </summary>
        string[] Filters = new string[3];
        private userwebfiles.WebReference.Service iCofferWebService;
        /// <summary>
        /// Holds the service's rows; the handlers filter its first table, and deleting a row edits
        /// it before it is sent back.
        /// </summary>
        private DataSet Log_set;
        public Form_Log()
        {
            InitializeComponent();
            iCofferWebService = new userwebfiles.WebReference.Service();
            iCofferWebService.Url = "http://" + Program.Url + ":8888/companyService/Service.asmx";
            skinEngine1.SkinFile = "Skins\\Diamond\\DiamondBlue.ssk";
            // Only element 0 is read, and it decides whether the user is an admin.
            bool[] iCofferInformation = iCofferWebService.GetiCofferInfo(Program.UserUKSN);
            bool IsAdminUKsn = iCofferInformation[0];
            if (IsAdminUKsn)
            {
                Log_set = iCofferWebService.GetLogInformation(Program.UserCompany);
            }
            else
            {
                tslb_UKSN.Visible = false;
                tscb_UKSN.Visible = false;
                Log_set = iCofferWebService.GetPersonLogInfo(Program.UserCompany, Program.UserUKSN);
            }
            // If the call returned nothing usable, indexing the tables throws here, the user
            // sees a timeout message and the form closes as soon as it loads.
            try
            {
                dgv_Logtable.DataSource = Log_set.Tables[0];
            }
            catch (Exception)
            {
                MessageBox.Show("网络超时，获取日志失败！请稍后重试。", "错误", MessageBoxButtons.OK, MessageBoxIcon.Error);
                // Returning here skips filling the drop-downs and InitLogTable, both of which rely
                // on a loaded table.
                Load += delegate { Close(); };
                return;
            }
            // Column 1 of each row is the display name; the user filter later compares
            // OPERATOR_NAME with this text.
            DataSet Uksn_set = iCofferWebService.GetAllUKSNandName(Program.UserCompany,true);
            tscb_UKSN.Items.Add("全部");
            foreach (DataRow dr in Uksn_set.Tables[0].Rows)
            {
                tscb_UKSN.Items.Add(dr[1]);
            }
            // Setting each index to 0 fires its handler, which empties its slot and clears the
            // RowFilter, so the grid starts unfiltered.
            tscb_UKSN.SelectedIndex = 0;
            tscb_OperateTime.SelectedIndex = 0;
            tsbt_OperateType.SelectedIndex = 0;
            InitLogTable();
        }
        /// <summary>
        /// Assumes the table has at least six columns in this order; only the grid headers change,
        /// so the filters still use the table's own column names.
        /// </summary>
        private void InitLogTable()
        {
            dgv_Logtable.Columns[0].HeaderText = "E盾序列号";
            dgv_Logtable.Columns[1].HeaderText = "用户姓名";
            dgv_Logtable.Columns[2].HeaderText = "操作时间";
            dgv_Logtable.Columns[3].HeaderText = "操作类型";
            dgv_Logtable.Columns[4].HeaderText = "操作对象";
            dgv_Logtable.Columns[5].HeaderText = "备注";
        }
        private void Form_Log_Shown(object sender, EventArgs e)
        {
            this.toolStrip1.Renderer = new VistaRenderer.WindowsVistaRenderer();//工具栏美化           
        }

        private void tscb_UKSN_SelectedIndexChanged(object sender, EventArgs e)
        {
            if (tscb_UKSN.SelectedIndex == 0)
            {
                Filters[0] = "";
            }
            else
            {
                // Single quotes are doubled to keep the filter literal valid; for example, a'b
                // becomes OPERATOR_NAME='a''b'.
                Filters[0] = "OPERATOR_NAME='" + tscb_UKSN.Text.Replace("'", "''") + "'";
            }
            string FilterString = SetFilter(Filters);
            if (FilterString != "")
            {
                Log_set.Tables[0].DefaultView.RowFilter = FilterString;
            }
            else
            {
                Log_set.Tables[0].DefaultView.RowFilter = null;
            }
            dgv_Logtable.DataSource = Log_set.Tables[0];
        }

        private void tscb_OperateTime_SelectedIndexChanged(object sender, EventArgs e)
        {
            if (tscb_OperateTime.SelectedIndex == 0)
            {
                Filters[1] = "";

            }
            else
            {
                int Flag = tscb_OperateTime.SelectedIndex;
                DateTime StartTime;
                // Indexes 1 to 5 map to 1, 3, 7, 30 and 365 days back from now; for example, index
                // 3 gives now minus 7 days.
                switch (Flag)
                {
                    case 1:
                        StartTime = DateTime.Now.AddDays(-1);
                        break;
                    case 2:
                        StartTime = DateTime.Now.AddDays(-3);
                        break;
                    case 3:
                        StartTime = DateTime.Now.AddDays(-7);
                        break;
                    case 4:
                        StartTime = DateTime.Now.AddDays(-30);
                        break;
                    case 5:
                        StartTime = DateTime.Now.AddDays(-365);
                        break;
                    // An unexpected index leaves the existing filter as it was.
                    default:
                        return;
                }
                // Keeps only rows strictly later than StartTime, written in the current culture's
                // default date format inside quotes.
                Filters[1] = string.Format("OPERATE_TIME >'{0}'", StartTime.ToString());
            }
            string FilterString = SetFilter(Filters);
            if (FilterString != "")
            {
                Log_set.Tables[0].DefaultView.RowFilter = FilterString;
            }
            else
            {
                Log_set.Tables[0].DefaultView.RowFilter = null;
            }
            dgv_Logtable.DataSource = Log_set.Tables[0];
        }

        private void tsbt_OperateType_SelectedIndexChanged(object sender, EventArgs e)
        {
            if (tsbt_OperateType.SelectedIndex == 0)
            {
                Filters[2] = "";
            }
            else
            {
                // The item text is compared as it stands with ACTION, so the list entries must
                // match the stored values exactly.
                Filters[2] = "ACTION='" + tsbt_OperateType.Text + "'";
            }

            string FilterString = SetFilter(Filters);
            if (FilterString != "")
            {
                Log_set.Tables[0].DefaultView.RowFilter = FilterString;
            }
            else
            {
                Log_set.Tables[0].DefaultView.RowFilter = null;
            }
            dgv_Logtable.DataSource = Log_set.Tables[0];
        }

        /// <summary>
        /// Example: {"", "A", "B"} builds "A and B and ", then trimming the trailing five-character
        /// " and " gives "A and B"; if every slot is empty, the result is "".
        /// </summary>
        private string SetFilter(string[] filter)
        {
            string FilterString = "";
            foreach (string filterstring in filter)
            {
                if ((filterstring != "") && (filterstring != null))
                {
                    FilterString += filterstring + " and ";
                }
            }
            if (FilterString.Length >= 5)
            {
                FilterString=FilterString.Substring(0, FilterString.Length - 5);
            }
            return FilterString;
        }
                
        /// <summary>
        /// Holds the row most recently found by the delete loop.
        /// </summary>
        private DataRow dr;
        private void 删除ToolStripMenuItem_Click(object sender, EventArgs e)
        {
            if (MessageBox.Show("确定要删除该记录？", "提示", MessageBoxButtons.OKCancel, MessageBoxIcon.Asterisk) == DialogResult.OK)
            {
                string[] SelectedRowPrimaryKey = new string[2];
                DataColumn[] PrimaryKeys = new DataColumn[4];
                // The key is OPERATOR_UKSN plus OPERATE_TIME, which match grid cells 0 and 2, so
                // Find receives the two values in that order.
                PrimaryKeys[0] = Log_set.Tables[0].Columns["OPERATOR_UKSN"];
                PrimaryKeys[1] = Log_set.Tables[0].Columns["OPERATE_TIME"];
                try
                {
                    // Setting the key throws if loaded rows share a key pair; the error is shown
                    // and nothing is deleted.
                    Log_set.Tables[0].PrimaryKey = PrimaryKeys;
                }
                catch (Exception ex)
                {
                    MessageBox.Show(ex.ToString());
                    return;
                }
                int index = 0;
                // MultiSelect is off, so this loop sees at most one row.
                for (int RowPos = 0; RowPos < dgv_Logtable.SelectedRows.Count; RowPos++)
                {
                    SelectedRowPrimaryKey[0] = dgv_Logtable.SelectedRows[RowPos].Cells[0].Value.ToString();
                    SelectedRowPrimaryKey[1] = dgv_Logtable.SelectedRows[RowPos].Cells[2].Value.ToString();
                    dr = Log_set.Tables[0].Rows.Find(SelectedRowPrimaryKey);
                    index = Log_set.Tables[0].Rows.IndexOf(dr);
                    // Delete only marks the row, so the set passed to UpdateLog still carries it
                    // as a pending deletion.
                    Log_set.Tables[0].Rows[index].Delete();
                }
                try
                {
                    iCofferWebService.UpdateLog(Log_set, Program.UserCompany);
                }
                catch (Exception ex)
                {
                    MessageBox.Show(ex.ToString());
                    // The server still holds the row, so it stays in the local table too.
                    Log_set.RejectChanges();
                    return;
                }
                // AcceptChanges removes the deleted row locally; the handlers then rebuild the
                // filter over what remains.
                Log_set.AcceptChanges();
                tscb_OperateTime_SelectedIndexChanged(sender, e);
                tscb_UKSN_SelectedIndexChanged(sender, e);
                tsbt_OperateType_SelectedIndexChanged(sender, e);
            }
        }

        private void 清空历史操作ToolStripMenuItem_Click(object sender, EventArgs e)
        {
            if (MessageBox.Show("确定要清空这些记录？", "提示", MessageBoxButtons.OKCancel, MessageBoxIcon.Asterisk) == DialogResult.OK)
            {
                // Index 0 sends an empty time, and the other indexes use the same cutoffs as the
                // time filter, formatted with ToString.
                int Flag = tscb_OperateTime.SelectedIndex;
                string Time;
                switch (Flag)
                {
                    case 0:
                        Time = "";
                        break;
                    case 1:
                        Time = DateTime.Now.AddDays(-1).ToString();
                        break;
                    case 2:
                        Time = DateTime.Now.AddDays(-3).ToString();
                        break;
                    case 3:
                        Time = DateTime.Now.AddDays(-7).ToString();
                        break;
                    case 4:
                        Time = DateTime.Now.AddDays(-30).ToString();
                        break;
                    case 5:
                        Time = DateTime.Now.AddDays(-365).ToString();
                        break;
                    default:
                        return;
                }
                // The service receives the drop-down texts exactly as shown, including the first
                // entries when nothing is chosen. The set it returns replaces Log_set.
                Log_set = iCofferWebService.UpdateNullLog(Program.UserCompany, tscb_UKSN.Text, Time, tsbt_OperateType.Text);
                Log_set.AcceptChanges();
                dgv_Logtable.DataSource = Log_set.Tables[0];
                // The new table regenerates the grid's columns, so their headers are set again.
                dgv_Logtable.Columns[0].HeaderText = "E盾序列号";
                dgv_Logtable.Columns[1].HeaderText = "用户姓名";
                dgv_Logtable.Columns[2].HeaderText = "操作时间";
                dgv_Logtable.Columns[3].HeaderText = "操作类型";
                dgv_Logtable.Columns[4].HeaderText = "操作对象";
                dgv_Logtable.Columns[5].HeaderText = "备注";
                // The new table has no RowFilter yet, so the handlers run again to apply the
                // current selections to it.
                tscb_OperateTime_SelectedIndexChanged(sender, e);
                tscb_UKSN_SelectedIndexChanged(sender, e);
                tsbt_OperateType_SelectedIndexChanged(sender, e);
            }
        }
    }
}
