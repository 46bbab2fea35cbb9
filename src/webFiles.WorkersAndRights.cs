/*
 * Runs the form's transfer queue and the file-list helpers around it. Rows of the "上传下载列表" table
 * in ds_TempSet wait with WorkerNum 0. waitUpDown hands each one to the first idle worker among
 * five upload or five decrypt-download BackgroundWorkers and writes the slot number 1 to 5 back
 * into the row. The matching DoWork handler then reads its task from UploadingTasks or
 * DecryptDownloadingTasks at index slot − 1. When a worker finishes, its RunWorkerCompleted
 * handler either marks a cancelled row as paused and refills the idle workers, or reloads the list
 * from the web service, redraws the grid and removes the finished row. The remaining helpers read
 * and update rows of ds_AllFileList, work out access rights by walking the parent chain, delete or
 * copy local folders, and keep the back/forward history.
 */
using System;
using System.Collections.Generic;
using System.ComponentModel;
using System.Data;
using System.IO;
using System.Runtime.InteropServices;
using System.Windows.Forms;
using System.Drawing.Drawing2D;
using System.Web.Services.Protocols;
using System.Security.Cryptography;
using System.Management;
namespace userwebfiles
{
    public partial class webFiles : Form
    {
        /// <summary>
        /// Tries upload workers 1 to 5 in that order and starts the first idle one. The row goes
        /// into UploadingTasks[n − 1], and its column 0 text into uploadingFilesName[n − 1], before
        /// RunWorkerAsync, because that worker's DoWork handler reads the task from that slot. For
        /// example, if workers 1 and 2 are busy, the row lands in UploadingTasks[2] and the method
        /// returns 3. It returns 0 when all five are busy, and then the row is stored nowhere.
        /// </summary>
        private int GetUploadWorker(DataRow dr)
        {//获取对应的上传线程
            if (!this.upload_backgroundWorker1.IsBusy)
            {
                UploadingTasks[0] = dr;
                uploadingFilesName[0] = dr[0].ToString();
                // Both flags are set before every start. Without WorkerSupportsCancellation, the
                // CancelAsync call in PauseUploadWorker would throw InvalidOperationException.
                this.upload_backgroundWorker1.WorkerReportsProgress = true;
                this.upload_backgroundWorker1.WorkerSupportsCancellation = true;
                // Start the asynchronous operation.
                this.upload_backgroundWorker1.RunWorkerAsync("ready go");
                return 1;
            }
            if (!this.upload_backgroundWorker2.IsBusy)
            {
                UploadingTasks[1] = dr;
                uploadingFilesName[1] = dr[0].ToString();
                this.upload_backgroundWorker2.WorkerReportsProgress = true;
                this.upload_backgroundWorker2.WorkerSupportsCancellation = true;
                // Start the asynchronous operation.
                this.upload_backgroundWorker2.RunWorkerAsync("ready go");
                return 2;
            }
            if (!this.upload_backgroundWorker3.IsBusy)
            {
                UploadingTasks[2] = dr;
                uploadingFilesName[2] = dr[0].ToString();
                this.upload_backgroundWorker3.WorkerReportsProgress = true;
                this.upload_backgroundWorker3.WorkerSupportsCancellation = true;
                // Start the asynchronous operation.
                this.upload_backgroundWorker3.RunWorkerAsync("ready go");
                return 3;
            }
            if (!this.upload_backgroundWorker4.IsBusy)
            {
                UploadingTasks[3] = dr;
                uploadingFilesName[3] = dr[0].ToString();
                this.upload_backgroundWorker4.WorkerReportsProgress = true;
                this.upload_backgroundWorker4.WorkerSupportsCancellation = true;
                // Start the asynchronous operation.
                this.upload_backgroundWorker4.RunWorkerAsync("ready go");
                return 4;
            }
            if (!this.upload_backgroundWorker5.IsBusy)
            {
                UploadingTasks[4] = dr;
                uploadingFilesName[4] = dr[0].ToString();
                this.upload_backgroundWorker5.WorkerReportsProgress = true;
                this.upload_backgroundWorker5.WorkerSupportsCancellation = true;
                // Start the asynchronous operation.
                this.upload_backgroundWorker5.RunWorkerAsync("ready go");
                return 5;
            }
            return 0;					// 所有线程都正在忙
        }
        /// <summary>
        /// Uses the same first-idle-wins scheme for the five decrypt-download workers. It returns
        /// slot 1 to 5, or 0 when all are busy. Only DecryptDownloadingTasks is filled here; there
        /// is no file-name array on this side.
        /// </summary>
        private int GetDecryptDownloadWorker(DataRow dr)
        {		// 获取对应的下载/解密线程
            if (!this.decryptdownload_backgroundWorker1.IsBusy)
            {
                DecryptDownloadingTasks[0] = dr;
                this.decryptdownload_backgroundWorker1.WorkerReportsProgress = true;
                this.decryptdownload_backgroundWorker1.WorkerSupportsCancellation = true;
                // Start the asynchronous operation.
                this.decryptdownload_backgroundWorker1.RunWorkerAsync("ready go");
                return 1;
            }
            if (!this.decryptdownload_backgroundWorker2.IsBusy)
            {
                DecryptDownloadingTasks[1] = dr;
                this.decryptdownload_backgroundWorker2.WorkerReportsProgress = true;
                this.decryptdownload_backgroundWorker2.WorkerSupportsCancellation = true;
                // Start the asynchronous operation.
                this.decryptdownload_backgroundWorker2.RunWorkerAsync("ready go");
                return 2;
            }
            if (!this.decryptdownload_backgroundWorker3.IsBusy)
            {
                DecryptDownloadingTasks[2] = dr;
                this.decryptdownload_backgroundWorker3.WorkerReportsProgress = true;
                this.decryptdownload_backgroundWorker3.WorkerSupportsCancellation = true;
                // Start the asynchronous operation.
                this.decryptdownload_backgroundWorker3.RunWorkerAsync("ready go");
                return 3;
            }
            if (!this.decryptdownload_backgroundWorker4.IsBusy)
            {
                DecryptDownloadingTasks[3] = dr;
                this.decryptdownload_backgroundWorker4.WorkerReportsProgress = true;
                this.decryptdownload_backgroundWorker4.WorkerSupportsCancellation = true;
                // Start the asynchronous operation.
                this.decryptdownload_backgroundWorker4.RunWorkerAsync("ready go");
                return 4;
            }
            if (!this.decryptdownload_backgroundWorker5.IsBusy)
            {
                DecryptDownloadingTasks[4] = dr;
                this.decryptdownload_backgroundWorker5.WorkerReportsProgress = true;
                this.decryptdownload_backgroundWorker5.WorkerSupportsCancellation = true;
                // Start the asynchronous operation.
                this.decryptdownload_backgroundWorker5.RunWorkerAsync("ready go");
                return 5;
            }
            return 0;					// 所有线程都正在忙
        }

        /// <summary>
        /// Only requests cancellation. The worker keeps running until UploadFiles returns; its
        /// DoWork then sees CancellationPending and sets e.Cancel, and the completed handler marks
        /// the row as paused. Any number outside 1 to 5, including the 0 that means no worker was
        /// assigned, does nothing.
        /// </summary>
        private void PauseUploadWorker(int workNum)
        {		// 暂停上传Worker
            switch (workNum)
            {
                case 1:
                    this.upload_backgroundWorker1.CancelAsync();
                    break;
                case 2:
                    this.upload_backgroundWorker2.CancelAsync();
                    break;
                case 3:
                    this.upload_backgroundWorker3.CancelAsync();
                    break;
                case 4:
                    this.upload_backgroundWorker4.CancelAsync();
                    break;
                case 5:
                    this.upload_backgroundWorker5.CancelAsync();
                    break;

                default:
                    break;
            }
        }

        /// <summary>
        /// Works like PauseUploadWorker for the decrypt-download workers. Cancellation takes effect
        /// only after DownloadFilesDecrypt returns, and numbers outside 1 to 5 are ignored.
        /// </summary>
        private void PauseDownloadWorker(int workNum)
        {		// 暂停下载Worker
            switch (workNum)
            {
                case 1:
                    this.decryptdownload_backgroundWorker1.CancelAsync();
                    break;
                case 2:
                    this.decryptdownload_backgroundWorker2.CancelAsync();
                    break;
                case 3:
                    this.decryptdownload_backgroundWorker3.CancelAsync();
                    break;
                case 4:
                    this.decryptdownload_backgroundWorker4.CancelAsync();
                    break;
                case 5:
                    this.decryptdownload_backgroundWorker5.CancelAsync();
                    break;

                default:
                    break;
            }
        }

        private DataRow[] GetWaitingUploadTasks()
        { //带查询
            // Filters on the status column alone, whatever the row's WorkerNum. The result is an
            // empty array when nothing is waiting.
            DataRow[] drTasks = ds_TempSet.Tables["上传下载列表"].Select("状态='等待上传'");

            return drTasks;
        }

        private DataRow[] GetWaitingDownloadTasks()
        {  //带查询
            // Filters on the waiting-to-download status only, so rows with any WorkerNum are
            // returned.
            DataRow[] drTasks = ds_TempSet.Tables["上传下载列表"].Select("状态='等待下载'");

            return drTasks;
        }



        #region 辅助函数
        /// <summary>
        /// Each character of cutStr is a separate separator, not the whole string. For example,
        /// cutStr ",;" splits "a,b;c" into three parts. Empty parts are dropped, so an empty
        /// user list gives no users.
        /// </summary>
        private string[] GetString(string str, string cutStr)
        {
            char[] seper = cutStr.ToCharArray();
            string[] arr = str.Split(seper, StringSplitOptions.RemoveEmptyEntries);
            return arr;
        }

        /// <summary>
        /// Finds the row by the primary key of table 0 and returns six strings: name, the currently
        /// selected tree path (taken from the form, not the row), column 13, create time, leader id
        /// and the id itself. When no row matches, all six entries stay null.
        /// </summary>
        private string[] GetDirInfo(string fileid)
        {
            string[] info = new string[6];
            object[] keyField = new object[1];
            keyField[0] = fileid;
            // Rows.Find needs a primary key on the table; without one it throws
            // MissingPrimaryKeyException.
            DataRow dr = ds_AllFileList.Tables[0].Rows.Find(keyField);
            if (dr != null)
            {
                info[0] = dr[1].ToString();		//DirName
                info[1] = this.selectedNodePath;	//ParentDirPath
                info[2] = dr[13].ToString();
                info[3] = dr["CREATE_TIME"].ToString();
                info[4] = dr["LEADER_ID"].ToString();
                info[5] = fileid;
            }
            return info;
        }

        /// <summary>
        /// Returns nine strings built from row columns 1, 5, 2, 13, 3 and 4, with the selected tree
        /// path at index 2 and the id at index 7. Index 8 is column 7, which GetParentID treats as
        /// the parent id. When no row matches, every entry is null.
        /// </summary>
        private string[] GetFileInfo(string fileid)
        {
            string[] info = new string[9];
            object[] keyField = new object[1];
            keyField[0] = fileid;
            DataRow dr = ds_AllFileList.Tables[0].Rows.Find(keyField);	//根据FILE_ID查询
            if (dr != null)
            {
                info[0] = dr[1].ToString();
                info[1] = dr[5].ToString();
                info[2] = this.selectedNodePath;

                info[3] = dr[2].ToString();
                info[4] = dr[13].ToString();
                info[5] = dr[3].ToString();
                info[6] = dr[4].ToString();
                info[7] = fileid;
                info[8] = dr[7].ToString();

            }
            return info;
        }

        /// <summary>
        /// Builds the same nine-string layout as GetFileInfo, but from table 1, the table
        /// UpdatePrivateFileInfo writes to.
        /// </summary>
        private string[] GetPrivateFileInfo(string fileid)
        {
            string[] info = new string[9];
            object[] keyField = new object[1];
            keyField[0] = fileid;
            DataRow dr = ds_AllFileList.Tables[1].Rows.Find(keyField);	//根据FILE_ID查询
            if (dr != null)
            {
                info[0] = dr[1].ToString();
                info[1] = dr[5].ToString();
                info[2] = this.selectedNodePath;

                info[3] = dr[2].ToString();
                info[4] = dr[13].ToString();
                info[5] = dr[3].ToString();
                info[6] = dr[4].ToString();
                info[7] = fileid;
                info[8] = dr[7].ToString();

            }
            return info;
        }


        /// <summary>
        /// Applies DirChangedInfo to the grid's current row, whose first cell is converted to an
        /// int key. A 4-entry array carries name, leader, ACL and protected flag; any other length
        /// only renames. For example, {"Docs","u1","a*b","1"} sets all four fields with PROTECTED
        /// true. The array is cleared afterwards, so the caller must set it again before the next
        /// call.
        /// </summary>
        private void UpdateDirInfo()
        {
            int keyValue = Convert.ToInt32(this.dgv_FileList.CurrentRow.Cells[0].Value.ToString());
            object[] keyField = new object[1];
            keyField[0] = keyValue;
            DataRow drUpdate = ds_AllFileList.Tables[0].Rows.Find(keyField);
            if (this.DirChangedInfo.Length == 4) //文件夹权限信息
            {
                drUpdate[1] = DirChangedInfo[0];
                drUpdate["LEADER_ID"] = DirChangedInfo[1];
                drUpdate["USER_ACL"] = DirChangedInfo[2];
                // Only the exact string "1" gives true; anything else stores false.
                drUpdate["PROTECTED"] = (DirChangedInfo[3] == "1" ? true : false);
            }
            else//文件夹名称
                drUpdate[1] = DirChangedInfo[0];
            DirChangedInfo = null;
        }

        /// <summary>
        /// Uses the first selected grid row, and passes its first cell's value to Find without
        /// conversion. A 2-entry FileChangedInfo holds the name and the protected flag ("1" means
        /// true); any other length only renames. The array is then set to null.
        /// </summary>
        private void UpdateFileInfo()
        {
            int changedRowIndex = this.dgv_FileList.SelectedRows[0].Index;
            object[] keyField = new object[1];
            keyField[0] = this.dgv_FileList.SelectedRows[0].Cells[0].Value;
            DataRow drUpdate = ds_AllFileList.Tables[0].Rows.Find(keyField);
            if (this.FileChangedInfo.Length == 2) //文件名称及受保护信息
            {
                drUpdate[1] = FileChangedInfo[0];
                drUpdate["PROTECTED"] = (FileChangedInfo[1] == "1" ? true : false);
            }
            else//文件名称
                drUpdate[1] = FileChangedInfo[0];
            FileChangedInfo = null;
        }
        /// <summary>
        /// Updates only the name column of a row in table 1, then clears FileChangedInfo.
        /// </summary>
        private void UpdatePrivateFileInfo()
        {
            int changedRowIndex = this.dgv_FileList.SelectedRows[0].Index;
            object[] keyField = new object[1];
            DataColumn[] PK = new DataColumn[1];
            PK[0] = ds_AllFileList.Tables[1].Columns[0];
            try
            {
                // The primary key is set to column 0 on every call because Rows.Find below needs
                // one. If setting it fails, for instance because column 0 holds duplicate values,
                // the exception is shown and the method returns before changing anything, leaving
                // FileChangedInfo as it was.
                ds_AllFileList.Tables[1].PrimaryKey = PK;
            }
            catch (Exception ep)
            {
                MessageBox.Show(ep.ToString());
                return;
            }
            keyField[0] = this.dgv_FileList.SelectedRows[0].Cells[0].Value;
            DataRow drUpdate = ds_AllFileList.Tables[1].Rows.Find(keyField);
            drUpdate[1] = FileChangedInfo[0];
            FileChangedInfo = null;
        }

        /// <summary>
        /// Returns column 7 of the row, which is used as the parent id. The root id "0" has no row
        /// and gives an empty string. A top-level item returns "0", the value that ends the walk in
        /// isLeaderOrParentLeader.
        /// </summary>
        private string GetParentID(string fileid)
        {
            string pFileId = "";
            if (fileid != "0")
            {
                object[] keyField = new object[1];
                keyField[0] = fileid;
                DataRow dr = ds_AllFileList.Tables[0].Rows.Find(keyField);
                pFileId = dr[7].ToString();
            }
            return pFileId;
        }
        /// <summary>
        /// Returns four rights flags read from columns 3 to 6 of the first "filedirpower" row
        /// matching both the file id and the current user's UKSN. For example, columns 3–6 holding
        /// true,false,true,false give {true,false,true,false}. The root "0" gets no rights.
        /// </summary>
        private bool[] GetUserPower(string fileid)
        {
            bool[] power = new bool[4];
            if (fileid == "0")
            {
                for (int i = 0; i < 3; i++)
                {
                    power[i] = false;
                }
                return power;
            }

            DataTable dt = ds_AllFileList.Tables["filedirpower"];
            DataRow[] drPower = dt.Select("FILE_ID = " + "'" + fileid + "'" + "and USER_UKSN=" + "'" + Program.UserUKSN + "'");
            // Without a row of its own the user has none of the rights.
            if (drPower.Length > 0)
            {
                for (int i = 0; i < 4; i++)
                {
                    power[i] = (bool)drPower[0][3 + i];
                }
            }
            return power;

        }

        /// <summary>
        /// The root and "*inbox" are always open. For any other node, column 11 is the protected
        /// flag, and an unprotected node is open to everyone. A protected node is open to role "1",
        /// to the leader of the node or of any ancestor, or to a user listed in column 10.
        /// </summary>
        private bool CanAccessDir(string fileid)//判断是否有权限访问选择的节点
        {
            if (fileid == "0" || fileid == "*inbox")
                return true;

            object[] keyField = new object[1];
            keyField[0] = Convert.ToInt32(fileid);
            DataRow drChange = ds_AllFileList.Tables[0].Rows.Find(keyField);
            if ((bool)drChange[11])	//内部受保护
            {
                bool leaderFlag = isLeaderOrParentLeader(fileid);//本级或任何一级父级领导
                if (Program.UserRole == "1" || leaderFlag)
                    return true;
                else
                    return Array.IndexOf(drChange[10].ToString().Split('*'), Program.UserUKSN) >= 0;
            }
            else
                return true;

        }

        /// <summary>
        /// Role "1" counts as leader everywhere. Other users are compared with column 9 of the node
        /// and then of each ancestor, found through GetParentID, until the parent is "0". For
        /// example, node 12 with parent 5, whose parent is 0, checks 12 and 5 and then stops. For
        /// the root "0" itself the answer is false for everyone except role "1".
        /// </summary>
        private bool isLeaderOrParentLeader(string fileid)  //判断是否自身或父级领导
        {
            if (Program.UserRole == "1")
                return true;
            if (fileid == "0")
                return false;
            object[] keyField = new object[1];
            keyField[0] = Convert.ToInt32(fileid);
            DataRow drChange = ds_AllFileList.Tables[0].Rows.Find(keyField);

            if (Program.UserUKSN == drChange[9].ToString())
                return true;

            string pfileid = GetParentID(fileid);
            // The loop ends only when the parent chain reaches "0"; each step does a fresh Find on
            // table 0.
            while (pfileid != "0")
            {
                keyField[0] = Convert.ToInt32(pfileid);
                DataRow pdr = ds_AllFileList.Tables[0].Rows.Find(keyField);
                if (Program.UserUKSN == pdr[9].ToString())
                    return true;
                pfileid = GetParentID(pfileid);
            }
            return false;
        }

        /// <summary>
        /// Returns column 11, the protected flag, for the node. The root "0" always counts as
        /// protected.
        /// </summary>
        private bool isCurrentProtected(string fileid)
        {
            if (fileid == "0")
                return true;
            object[] keyField = new object[1];
            keyField[0] = Convert.ToInt32(fileid);
            DataRow drChange = ds_AllFileList.Tables[0].Rows.Find(keyField);
            return (bool)drChange[11];
        }

        /// <summary>
        /// 显示属性窗口.
        /// </summary>
        /// <param name="FullFileName">FullFileName</param>
        private void ShowPropertyWin(string FullFileName)
        {


            try
            {
                // fill in all the necessary struct values for ShellExecuteEx
                // operation = undocumented "properties"
                // parameters = 5. "Shows the object's properties."
                ShellExecuteInfo info = new ShellExecuteInfo();
                // ShellExecuteEx expects cbSize to hold the size of the struct being passed, so it
                // is measured from the marshalled layout.
                info.cbSize = Marshal.SizeOf(info);
                info.lpVerb = "properties";
                info.lpFile = FullFileName;
                info.nShow = 5;
                info.fMask = 12u;

                NativeMethods.ShellExecuteEx(ref info);
            }
            catch (IOException ep)
            {
                // Only IOException is caught here; any other exception from the call reaches the
                // caller.
                MessageBox.Show(ep.ToString());
            }


        }

        /// <summary>
        /// 删除指定文件.
        /// </summary>
        /// <param name="fullpathname">fullpathname</param>
        private void DeleteFile(string fullpathname)
        {
            // File.Delete does not throw for a file that is already gone. Only IOException is
            // shown here; others, such as UnauthorizedAccessException, propagate.
            try
            {
                File.Delete(fullpathname);
            }
            catch (IOException ep)
            {
                MessageBox.Show(ep.ToString());
            }
        }
        /// <summary>
        /// 删除指定目录.
        /// </summary>
        /// <param name="dir">目录路径</param>
        private string DeleteFolder(string dir)
        {
            // Returns an empty string on success, or the text of the first IOException. It stops
            // at that first failure, so entries already deleted stay deleted. A folder that does
            // not exist gets an error box and still returns an empty string.
            string info = "";
            if (Directory.Exists(dir)) //如果存在这个文件夹删除之 
            {
                foreach (string d in Directory.GetFileSystemEntries(dir))
                {
                    try
                    {
                        if (File.Exists(d))
                            File.Delete(d); //直接删除其中的文件  
                        else
                        {
                            info = DeleteFolder(d);   //递归删除子文件夹  
                            // A sub-folder that could not be emptied keeps this one too.
                            if (info != "") return info;
                        }
                    }
                    catch (IOException ep)
                    {
                        info = ep.ToString();
                        return info;
                    }

                }
                // This delete runs outside the try block, so an exception here reaches the caller
                // instead of being returned as text.
                Directory.Delete(dir); //删除已空文件夹  
            }
            else
                MessageBox.Show(dir + "   该文件夹不存在", "错误", MessageBoxButtons.OK, MessageBoxIcon.Error);
            return info;
        }

        /// <summary>
        /// tarDir must end with a backslash, because file and folder names are appended to it
        /// directly. Directory.GetDirectories returns paths without a trailing separator, so one is
        /// added before recursing. For example, C:\a\ copied to D:\b\ copies subfolder C:\a\x into
        /// D:\b\x\. Subfolders are copied first, then files, and existing target files are
        /// overwritten.
        /// </summary>
        private static void CopyFolder(string srcDir, string tarDir)
        {
            if (!Directory.Exists(tarDir))
                Directory.CreateDirectory(tarDir);
            foreach (string d in Directory.GetDirectories(srcDir))
            {
                CopyFolder(d + @"\", tarDir + Path.GetFileName(d) + @"\");
            }

            foreach (string f in Directory.GetFiles(srcDir))
            {
                File.Copy(f, tarDir + Path.GetFileName(f), true);
            }
        }

        /// <summary>
        /// 在指定目录下创建文件夹.
        /// </summary>
        /// <param name="rootDir">root目录</param>
        /// <param name="newDir">newDir</param>
        private void CreateDir(string rootDir, string newDir)
        {
            // CreateSubdirectory also creates any missing intermediate folders, and returns
            // without error if newDir already exists.
            DirectoryInfo dirinfo = new DirectoryInfo(rootDir);
            dirinfo.CreateSubdirectory(newDir);
        }

        /// <summary>
        /// Gets the upgrade dir.
        /// </summary>
        /// <param name="currentpath">currentpath</param>
        /// <returns>返回上级目录路径</returns>
        private string GetUpgradeDir(string currentpath)
        {
            // Cuts at the last backslash. "C:\a\b" gives "C:\a", "C:\a" gives "C:", and "C:\a\"
            // gives "C:\a". A path with no backslash returns null.
            int index = currentpath.LastIndexOf('\\');//getint  
            if (index < 0)
                return null;
            string str = currentpath.Substring(0, index);
            return str;

        }

        /// <summary>
        /// 更新浏览历史.
        /// </summary>
        /// <param name="fullpath">fullpath</param>
        private void UpdateExploreHistory(string fullpath)
        {
            // ExploreHistory keeps the newest entry at index 0, and HistoryIndex is the entry
            // being viewed (0 means newest). When viewing the newest, the path is inserted at the
            // front and the list is kept at ten entries by dropping index 10. For example, a full
            // list grows to 11 and then loses its oldest entry.
            if (HistoryIndex == 0)
            {
                if (ExploreHistory.Count < 10)
                    ExploreHistory.Insert(0, fullpath);
                else
                {
                    ExploreHistory.Insert(0, fullpath);
                    ExploreHistory.RemoveAt(10);
                }

                tsbt_forword.Enabled = false;
                tsbt_back.Enabled = true;

            }
            else
            {
                // After going back, the entries before HistoryIndex are the forward ones, so they
                // are dropped before the insert. The list cannot grow here, because at least one
                // entry is removed first.
                ExploreHistory.RemoveRange(0, HistoryIndex);
                ExploreHistory.Insert(0, fullpath);
                HistoryIndex = 0;
                // A new visit has nothing ahead of it, so forward is disabled and back is enabled.
                tsbt_forword.Enabled = false;
                tsbt_back.Enabled = true;
            }
        }
        #endregion

        #region 线程(Worker)操作


        /// <summary>
        /// Runs on a worker thread. UploadFiles gets the task from slot 0 plus the worker number 1,
        /// and its return value becomes e.Result. The cancel flag is checked only after UploadFiles
        /// returns. When e.Cancel is set, reading e.Result in RunWorkerCompleted would throw, which
        /// is why the completed handler tests Cancelled before Result.
        /// </summary>
        private void upload_backgroundWorker1_DoWork(object sender, DoWorkEventArgs e)
        {

            BackgroundWorker worker = sender as BackgroundWorker;
            string arg = (string)e.Argument;
            e.Result = UploadFiles(worker, e, UploadingTasks[0],1);
            if (worker.CancellationPending)
            { //当执行该操作后，会将该进程状态改为"暂停"
                e.Cancel = true;
            }
        }

        /// <summary>
        /// Shows an error box if UploadingTasks is null and does nothing else with the reported
        /// progress.
        /// </summary>
        private void upload_backgroundWorker1_ProgressChanged(object sender, ProgressChangedEventArgs e)
        {
            if (this.UploadingTasks == null)
                MessageBox.Show("error!");
        }

        /// <summary>
        /// Checks error, then cancellation, then the result, in that order. A cancelled upload has
        /// its status (column 3) set to paused, columns 4 and 6 cleared, and the state saved.
        /// waitUpDown then refills idle workers. WorkerNum is left as 1, and waitUpDown only picks
        /// rows with WorkerNum 0, so the paused row is not restarted by it.
        /// </summary>
        private void upload_backgroundWorker1_RunWorkerCompleted(object sender, RunWorkerCompletedEventArgs e)
        {
            if (e.Error != null)
            {
                string msg = String.Format("错误: {0}", e.Error.Message);
                MessageBox.Show(msg, "错误", MessageBoxButtons.OK, MessageBoxIcon.Error);
            }
            else if (e.Cancelled)
            {
                DataRow[] drs = ds_TempSet.Tables["上传下载列表"].Select("WorkerNum = 1 and 状态 = '正在上传'");
                drs[0][3] = "暂停上传";
                drs[0][4] = "";
                drs[0][6] = "";
                WriteStateToXML();
                waitUpDown();
            }
            else
            {
                // e.Result must read "True" or "False", or bool.Parse throws. On false nothing
                // changes and the row stays in the list.
                bool flag = bool.Parse(e.Result.ToString());
                if (flag)
                {
                    string[] keyArr = new string[3];
                    keyArr[0] = Program.UserUKSN;
                    keyArr[1] = Program.UserCompany;
                    keyArr[2] = Program.UserRole;
                    // Reloads the whole file and folder list for the user's UKSN, company and
                    // role, replacing ds_AllFileList entirely.
                    ds_AllFileList = iCofferWebService.GetAllFileDirList(keyArr);
                    // "*inbox" selects the private view; otherwise the grid is filtered to the
                    // children of fileParentId.
                    if (this.fileParentId != "*inbox")
                    {
                        string strF = string.Format("PARENT_ID ='{0}'", this.fileParentId);
                        SetDgvForFileShared(strF);
                    }
                    else
                    {
                        SetDgvForFilePrivate();
                    }

                    // When lastDragNode is null, the ?? keeps the current selection.
                    this.fileTreeView.SelectedNode = this.lastDragNode ?? this.fileTreeView.SelectedNode;
                    this.粘贴ToolStripMenuItem.Enabled = (this.CopyFrom != null);
                    this.tsbt_paste.Enabled = (this.CopyFrom != null);
                    // Only the row with progress 100 on worker 1 is removed, and Remove throws if
                    // none matches. Unlike the cancelled branch, this path does not call
                    // waitUpDown.
                    DataRow[] drs = ds_TempSet.Tables["上传下载列表"].Select("进度 = 100 and WorkerNum = 1 and 状态 = '正在上传'");
                    ds_TempSet.Tables["上传下载列表"].Rows.Remove(drs[0]);
                }

            }
        }

        /// <summary>
        /// Same as worker 1, but the task comes from slot 1 and UploadFiles is given number 2.
        /// </summary>
        private void upload_backgroundWorker2_DoWork(object sender, DoWorkEventArgs e)
        {
            BackgroundWorker worker = sender as BackgroundWorker;
            string arg = (string)e.Argument;

            e.Result = UploadFiles(worker, e, UploadingTasks[1], 2);

            if (worker.CancellationPending)
            { //当执行该操作后，会将该进程状态改为"暂停"
                e.Cancel = true;
            }
        }

        private void upload_backgroundWorker2_ProgressChanged(object sender, ProgressChangedEventArgs e)
        {
            if (this.UploadingTasks == null)
                MessageBox.Show("error!");
        }

        /// <summary>
        /// Mirrors worker 1's completion handling with WorkerNum 2. The only difference is that the
        /// error box here has no caption or icon.
        /// </summary>
        private void upload_backgroundWorker2_RunWorkerCompleted(object sender, RunWorkerCompletedEventArgs e)
        {
            if (e.Error != null)
            {
                string msg = String.Format("An error occurred: {0}", e.Error.Message);
                MessageBox.Show(msg);
            }
            else if (e.Cancelled)
            {
                DataRow[] drs = ds_TempSet.Tables["上传下载列表"].Select("WorkerNum = 2 and 状态 = '正在上传'");
                drs[0][3] = "暂停上传";
                drs[0][4] = "";
                drs[0][6] = "";
                WriteStateToXML();
                waitUpDown();
            }
            else
            {
                bool flag = bool.Parse(e.Result.ToString());
                if (flag)
                {
                    string[] keyArr = new string[3];
                    keyArr[0] = Program.UserUKSN;
                    keyArr[1] = Program.UserCompany;
                    keyArr[2] = Program.UserRole;
                   ds_AllFileList = iCofferWebService.GetAllFileDirList(keyArr);
                    if (this.fileParentId != "*inbox")
                    {
                        string strF = string.Format("PARENT_ID ='{0}'", this.fileParentId);
                        SetDgvForFileShared(strF);
                    }
                    else
                    {
                        SetDgvForFilePrivate();
                    }

                    this.fileTreeView.SelectedNode = this.lastDragNode ?? this.fileTreeView.SelectedNode;
                    this.粘贴ToolStripMenuItem.Enabled = (this.CopyFrom != null);
                    this.tsbt_paste.Enabled = (this.CopyFrom != null);
                    DataRow[] drs = ds_TempSet.Tables["上传下载列表"].Select("进度 = 100 and WorkerNum = 2 and 状态 = '正在上传'");
                    ds_TempSet.Tables["上传下载列表"].Rows.Remove(drs[0]);
                }

            }

        }
        /// <summary>
        /// Same as worker 1, but the task comes from slot 2 and the worker number is 3.
        /// </summary>
        private void upload_backgroundWorker3_DoWork(object sender, DoWorkEventArgs e)
        {

            BackgroundWorker worker = sender as BackgroundWorker;

            string arg = (string)e.Argument;
            e.Result = UploadFiles(worker, e, UploadingTasks[2], 3);

            if (worker.CancellationPending)
            { //当执行该操作后，会将该进程状态改为"暂停"
                e.Cancel = true;
            }
        }

        private void upload_backgroundWorker3_ProgressChanged(object sender, ProgressChangedEventArgs e)
        {
            if (this.UploadingTasks == null)
                MessageBox.Show("error!");
        }

        /// <summary>
        /// Completion for upload worker 3; the row filters use WorkerNum 3.
        /// </summary>
        private void upload_backgroundWorker3_RunWorkerCompleted(object sender, RunWorkerCompletedEventArgs e)
        {
            if (e.Error != null)
            {
                string msg = String.Format("An error occurred: {0}", e.Error.Message);
                MessageBox.Show(msg);
            }
            else if (e.Cancelled)
            {
                DataRow[] drs = ds_TempSet.Tables["上传下载列表"].Select("WorkerNum = 3 and 状态 = '正在上传'");
                drs[0][3] = "暂停上传";
                drs[0][4] = "";
                drs[0][6] = "";
                WriteStateToXML();
                waitUpDown();
            }
            else
            {
                bool flag = bool.Parse(e.Result.ToString());
                if (flag)
                {
                    string[] keyArr = new string[3];
                    keyArr[0] = Program.UserUKSN;
                    keyArr[1] = Program.UserCompany;
                    keyArr[2] = Program.UserRole;
                    ds_AllFileList = iCofferWebService.GetAllFileDirList(keyArr);
                    if (this.fileParentId != "*inbox")
                    {
                        string strF = string.Format("PARENT_ID ='{0}'", this.fileParentId);
                        SetDgvForFileShared(strF);
                    }
                    else
                    {
                        SetDgvForFilePrivate();
                    }

                    this.fileTreeView.SelectedNode = this.lastDragNode ?? this.fileTreeView.SelectedNode;
                    this.粘贴ToolStripMenuItem.Enabled = (this.CopyFrom != null);
                    this.tsbt_paste.Enabled = (this.CopyFrom != null);
                    DataRow[] drs = ds_TempSet.Tables["上传下载列表"].Select("进度 = 100 and WorkerNum = 3 and 状态 = '正在上传'");
                    ds_TempSet.Tables["上传下载列表"].Rows.Remove(drs[0]);
                }

            }
        }
        /// <summary>
        /// Same as worker 1, but the task comes from slot 3 and the worker number is 4.
        /// </summary>
        private void upload_backgroundWorker4_DoWork(object sender, DoWorkEventArgs e)
        {
            BackgroundWorker worker = sender as BackgroundWorker;
            string arg = (string)e.Argument;
            e.Result = UploadFiles(worker, e, UploadingTasks[3], 4);

            if (worker.CancellationPending)
            { //当执行该操作后，会将该进程状态改为"暂停"
                e.Cancel = true;
            }
        }

        private void upload_backgroundWorker4_ProgressChanged(object sender, ProgressChangedEventArgs e)
        {
            if (this.UploadingTasks == null)
                MessageBox.Show("error!");
        }

        /// <summary>
        /// Completion for upload worker 4; the row filters use WorkerNum 4.
        /// </summary>
        private void upload_backgroundWorker4_RunWorkerCompleted(object sender, RunWorkerCompletedEventArgs e)
        {
            if (e.Error != null)
            {
                string msg = String.Format("An error occurred: {0}", e.Error.Message);
                MessageBox.Show(msg);
            }
            else if (e.Cancelled)
            {
                DataRow[] drs = ds_TempSet.Tables["上传下载列表"].Select("WorkerNum = 4 and 状态 = '正在上传'");
                drs[0][3] = "暂停上传";
                drs[0][4] = "";
                drs[0][6] = "";
                WriteStateToXML();
                waitUpDown();
            }
            else
            {
                bool flag = bool.Parse(e.Result.ToString());
                if (flag)
                {
                    string[] keyArr = new string[3];
                    keyArr[0] = Program.UserUKSN;
                    keyArr[1] = Program.UserCompany;
                    keyArr[2] = Program.UserRole;
                    ds_AllFileList = iCofferWebService.GetAllFileDirList(keyArr);
                    if (this.fileParentId != "*inbox")
                    {
                        string strF = string.Format("PARENT_ID ='{0}'", this.fileParentId);
                        SetDgvForFileShared(strF);
                    }
                    else
                    {
                        SetDgvForFilePrivate();
                    }

                    this.fileTreeView.SelectedNode = this.lastDragNode ?? this.fileTreeView.SelectedNode;
                    this.粘贴ToolStripMenuItem.Enabled = (this.CopyFrom != null);
                    this.tsbt_paste.Enabled = (this.CopyFrom != null);
                    DataRow[] drs = ds_TempSet.Tables["上传下载列表"].Select("进度 = 100 and WorkerNum = 4 and 状态 = '正在上传'");
                    ds_TempSet.Tables["上传下载列表"].Rows.Remove(drs[0]);
                }

            }
        }
        /// <summary>
        /// Same as worker 1, but the task comes from slot 4 and the worker number is 5.
        /// </summary>
        private void upload_backgroundWorker5_DoWork(object sender, DoWorkEventArgs e)
        {
            BackgroundWorker worker = sender as BackgroundWorker;
            string arg = (string)e.Argument;
            e.Result = UploadFiles(worker, e, UploadingTasks[4], 5);

            if (worker.CancellationPending)
            { //当执行该操作后，会将该进程状态改为"暂停"
                e.Cancel = true;
            }
        }

        private void upload_backgroundWorker5_ProgressChanged(object sender, ProgressChangedEventArgs e)
        {
            if (this.UploadingTasks == null)
                MessageBox.Show("error!");
        }

        /// <summary>
        /// Completion for upload worker 5; the row filters use WorkerNum 5.
        /// </summary>
        private void upload_backgroundWorker5_RunWorkerCompleted(object sender, RunWorkerCompletedEventArgs e)
        {
            if (e.Error != null)
            {
                string msg = String.Format("An error occurred: {0}", e.Error.Message);
                MessageBox.Show(msg);
            }
            else if (e.Cancelled)
            {
                DataRow[] drs = ds_TempSet.Tables["上传下载列表"].Select("WorkerNum = 5 and 状态 = '正在上传'");
                drs[0][3] = "暂停上传";
                drs[0][4] = "";
                drs[0][6] = "";
                WriteStateToXML();
                waitUpDown();
            }
            else
            {
                bool flag = bool.Parse(e.Result.ToString());
                if (flag)
                {
                    string[] keyArr = new string[3];
                    keyArr[0] = Program.UserUKSN;
                    keyArr[1] = Program.UserCompany;
                    keyArr[2] = Program.UserRole;
                    ds_AllFileList = iCofferWebService.GetAllFileDirList(keyArr);
                    if (this.fileParentId != "*inbox")
                    {
                        string strF = string.Format("PARENT_ID ='{0}'", this.fileParentId);
                        SetDgvForFileShared(strF);
                    }
                    else
                    {
                        SetDgvForFilePrivate();
                    }

                    this.fileTreeView.SelectedNode = this.lastDragNode ?? this.fileTreeView.SelectedNode;
                    this.粘贴ToolStripMenuItem.Enabled = (this.CopyFrom != null);
                    this.tsbt_paste.Enabled = (this.CopyFrom != null);
                    DataRow[] drs = ds_TempSet.Tables["上传下载列表"].Select("进度 = 100 and WorkerNum = 5 and 状态 = '正在上传'");
                    ds_TempSet.Tables["上传下载列表"].Rows.Remove(drs[0]);
                }

            }
        }

        /// <summary>
        /// Runs DownloadFilesDecrypt on the task in slot 0. Unlike UploadFiles, it is given no
        /// worker number. Cancellation is checked only after the call returns.
        /// </summary>
        private void decryptdownload_backgroundWorker1_DoWork(object sender, DoWorkEventArgs e)
        {
            BackgroundWorker worker = sender as BackgroundWorker;
            string arg = (string)e.Argument;

            e.Result = DownloadFilesDecrypt(worker, e, DecryptDownloadingTasks[0]);

            if (worker.CancellationPending)
            { //当执行该操作后，会将该进程状态改为"暂停"
                e.Cancel = true;
            }
        }

        private void decryptdownload_backgroundWorker1_ProgressChanged(object sender, ProgressChangedEventArgs e)
        {
            if (this.DecryptDownloadingTasks == null)
                MessageBox.Show("error!");
        }

        /// <summary>
        /// A cancelled download is marked paused in the same way as an upload. On success the file
        /// list is not reloaded: only the selection and paste buttons are restored and the finished
        /// row with progress 100 on worker 1 is removed.
        /// </summary>
        private void decryptdownload_backgroundWorker1_RunWorkerCompleted(object sender, RunWorkerCompletedEventArgs e)
        {
            if (e.Error != null)
            {
                MessageBox.Show(e.Error.Message);
            }
            else if (e.Cancelled)
            {
                DataRow[] drs = ds_TempSet.Tables["上传下载列表"].Select("WorkerNum = 1 and 状态 = '正在下载'");
                drs[0][3] = "暂停下载";
                drs[0][4] = "";
                drs[0][6] = "";
                WriteStateToXML();
                waitUpDown();
            }
            else
            {
                bool flag = bool.Parse(e.Result.ToString());
                if (flag)
                {
                    this.fileTreeView.SelectedNode = this.lastDragNode ?? this.fileTreeView.SelectedNode;
                    this.粘贴ToolStripMenuItem.Enabled = (this.CopyFrom != null);
                    this.tsbt_paste.Enabled = (this.CopyFrom != null);
                    DataRow[] drs = ds_TempSet.Tables["上传下载列表"].Select("进度 = 100 and WorkerNum = 1 and 状态 = '正在下载'");
                    ds_TempSet.Tables["上传下载列表"].Rows.Remove(drs[0]);

                }

            }
        }

        /// <summary>
        /// In DataColumn expressions AND binds tighter than OR, so the filter means (WorkerNum 0
        /// and waiting to upload) or (WorkerNum 0 and waiting to download). For example, with seven
        /// waiting uploads and all workers idle, the first five get slots 1 to 5 and the uploading
        /// status, and the last two get 0 and keep waiting.
        /// </summary>
        private void waitUpDown() //找到等待上传/下载的任务，然后执行
        {
            DataRow[] drcUp = ds_TempSet.Tables["上传下载列表"].Select("WorkerNum = 0 and 状态 = '等待上传'or" +
                " WorkerNum = 0 and 状态 = '等待下载'");

            for (int i = 0; i < drcUp.Length; i++)
            {
                // A row waiting to upload is handed to GetUploadWorker, one waiting to download to
                // GetDecryptDownloadWorker. The return value is 0 when all five workers of that
                // kind are busy, else the slot number 1 to 5.
                int re = drcUp[i][3].ToString() == "等待下载" ? GetDecryptDownloadWorker(drcUp[i]) : GetUploadWorker(drcUp[i]);   // 0~5
                // The status changes only when a worker was actually started, so a row that got 0
                // keeps its waiting status.
                if (re != 0 && drcUp[i][3].ToString() == "等待上传")
                    drcUp[i][3] = "正在上传";
                if (re != 0 && drcUp[i][3].ToString() == "等待下载")
                    drcUp[i][3] = "正在下载";
                // Storing 0 for a row that found no free worker keeps it eligible for the next
                // waitUpDown call.
                drcUp[i][12] = re;
            }
        }

        /// <summary>
        /// Same as download worker 1, but the task comes from slot 1.
        /// </summary>
        private void decryptdownload_backgroundWorker2_DoWork(object sender, DoWorkEventArgs e)
        {
            BackgroundWorker worker = sender as BackgroundWorker;
            string arg = (string)e.Argument;

            e.Result = DownloadFilesDecrypt(worker, e, DecryptDownloadingTasks[1]);

            if (worker.CancellationPending)
            { //当执行该操作后，会将该进程状态改为"暂停"
                e.Cancel = true;
            }
        }
        #endregion

    }
}
