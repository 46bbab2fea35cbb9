/*
 * Moves files between the local disk and the network disk in fixed-size blocks on BackgroundWorker
 * threads. Each transfer's state lives in a DataRow of the 上传下载列表 table, so a paused transfer can
 * resume from its saved block count and byte offsets. UploadFiles handles two kinds of file: a
 * file that already holds encrypted blocks behind a 12-byte per-user header is sent unchanged, and
 * any other file has each 131072-byte plain chunk AES-encrypted with encrypt before it is sent.
 * DownloadFilesDecrypt and DownloadFilesDecrypt11 fetch blocks and either decrypt them or write
 * them raw behind that same header. Every block ends with a cancellation check and ReportProgress.
 * The remaining helpers find and expand tree nodes by path, map a mouse Y position to a grid row,
 * and list names that already exist on the network disk or in a local folder.
 */
using System;
using System.Collections.Generic;
using System.Data;
using System.Drawing;
using System.Web;
using System.Timers;
using System.Windows.Forms;
using System.Security.Cryptography; 
using System.ComponentModel;
using System.IO;
using System.Management;
using userwebfiles.WebReference;
using CLIENTCERTCONTROLLib;
using Microsoft.Win32;

namespace userwebfiles
{
    public partial class webFiles : Form
    {
      /// <summary>
      /// 上传文件，不管是否加密文件，都按没有加密文件来读取，即文件总长为当前长度－12
      /// </summary>
      /// <param name="worker"></param>
      /// <param name="e"></param>
      /// <param name="dr"></param>
        private bool UploadFiles(BackgroundWorker worker, System.ComponentModel.DoWorkEventArgs e, DataRow dr,int backgroundWorkerNum)
        {
            // 传输量
            string filePath = dr[8] + "\\" +dr[0];
            // Returns false only when it stops before the block loop: open failure, no space, a
            // foreign header or a failed ID lookup. A failed or cancelled block sets e.Cancel and
            // still returns true. The row supplies the local folder (dr[8]), the name (dr[0]), the
            // destination type (dr[7]), the server path (dr[9], empty until the server creates the
            // file), bytes already sent (dr[10]), blocks already sent (dr[14]) and the move flag
            // (dr[13]). The loop writes progress back into those columns, so a later call resumes
            // from there.
            string parentID = fileParentId;
            string[] userInfo = { Program.UserUKSN, Program.UserName, Program.UserCompany };

            // When true the upload is a move, and the local file is deleted at the end if no block
            // failed or was cancelled.
            bool backPri = (bool)dr[13];
            string hh = dr[9].ToString();
            // 读本地文件
            System.IO.FileStream fs;
	        try
            {
                // Opened for reading with FileShare.Read, so other readers may keep the file open
                // during the upload. An IOException shows the message and ends the call before any
                // server work.
                fs = new System.IO.FileStream(filePath, System.IO.FileMode.OpenOrCreate, System.IO.FileAccess.Read, System.IO.FileShare.Read);
            }
            catch (System.IO.IOException ie)
            {
                MessageBox.Show(ie.ToString()); 
                return false;
            }
            // 获取文件长度
            Int64 fileLength = fs.Length;
            // NetDiskInfos[4] holds the remaining quota as a decimal string. The check uses the
            // full file length, header included, so an .icoffer file needs 12 bytes more room than
            // the amount later deducted for it.
            if (Convert.ToInt64(Program.NetDiskInfos[4]) < fileLength)
            {
                MessageBox.Show("对不起，您的空间容量已达上限！");
                // Row writes from this worker thread go through Invoke so they run on the form's
                // thread. Invoke waits for the delegate to finish, so values it sets are visible
                // to the lines after it.
                this.Invoke((MethodInvoker)delegate { dr[3] = "暂停上传"; });
                fs.Close();
                return false;
            }
            // Any path containing .icoffer after its first character takes this branch. Such a
            // file is a 12-byte header followed by blocks that are sent as they are, each a full
            // 131088 bytes except the last. Every other file is read in 131072-byte plain chunks
            // and encrypted in the else branch.
            if (filePath.IndexOf(".icoffer") > 0)
            {
                // Only the bytes after the header count as the file's data, for the quota
                // deduction, the loop bound and the progress figures alike.
                fileLength -= 12;
                // 加密类型检查
                byte[] md5 = new byte[12];
                // 已上传的文件长度
		        Int64 workDonePrevious = (long)dr[10];	
                // 文件原名
                string fileName = System.IO.Path.GetFileName(filePath);
                // Drops eight characters, the length of .icoffer, so a local a.txt.icoffer is
                // registered on the server as a.txt.
                string uploadFileName = fileName.Substring(0, fileName.Length - 8);
            
                // 当前百分比
                int percentage = (int)dr[2];
                // 读本地文件
                fs.Read(md5, 0, 12);
                // 将需要加密的文件 MD5(固定12位，查找服务器用) 传到系统，进行加密方式验证
                if (Convert.ToBase64String(md5) != GetMd5Str(Program.UserUKSN))
                {
                    // The 12 header bytes Base64-encode to 16 characters, the same length as
                    // GetMd5Str's hex string. They match only when the header was written from the
                    // current user's UserUKSN, as DownloadFilesDecrypt does for unDecrypt
                    // downloads. A mismatch removes the row from the list and uploads nothing.
                    MessageBox.Show("对不起，不能上传其他用户的文件！");
                    this.Invoke((MethodInvoker)delegate { ds_TempSet.Tables["上传下载列表"].Rows.Remove(dr); });
                    fs.Close();
                    return false;
                }
                string[] fileIdAndPath = new string[2];
                // An empty dr[9] means no server file exists yet, so one is created now; otherwise
                // this call resumes an earlier upload to the stored path.
                if (dr[9].ToString() == "")
                {
                    // The 收件箱 destination creates a private file addressed to recieverlist with
                    // Msg, while other destinations create the file under parentID in the folder
                    // named by dr[7]. Either call returns the file ID in element 0 and the server
                    // path in element 1.
                    if (dr[7].ToString() == "收件箱")
                    {
                        // ws中 创建文件后返回文件夹路径 路径由服务器端控制，不由上传文件地址控制
                        fileIdAndPath = iCofferWebService.uploadPrivateFileALL1(userInfo, uploadFileName,recieverlist,Msg, Program.serviceDiskForUpload);
                    }
                    else
                    {
                        // ws中 创建文件后返回文件夹路径 路径由服务器端控制，不由上传文件地址控制
                        string[] fileInfor = { uploadFileName, dr[7].ToString(), parentID };
                        fileIdAndPath = iCofferWebService.uploadWebFilesALL1(userInfo, fileInfor, Program.serviceDiskForUpload, backgroundWorkerNum);

                    }
                    // The server path becomes dr[9], which every block call and the final size
                    // update use. Because Invoke is synchronous, dr[9] is already set when it is
                    // read further down.
                    this.Invoke((MethodInvoker)delegate { dr[9] = fileIdAndPath[1]; });
                }
                else if (dr[7].ToString() != "收件箱") // 如果不是个人面文件，则在WebServices中查找文件GUID
                {
                    try
                    {
                        // A resumed folder upload needs the file ID only for UpdateFileSizeNew
                        // after the last block. A failure here pauses the row with the 暂停上传 status
                        // and returns false.
                        fileIdAndPath[0] = iCofferWebService.GetFileIdByPath(dr[9].ToString());
                    }
                    catch (Exception ex)
                    {
                        MessageBox.Show(ex.ToString());
                        this.Invoke((MethodInvoker)delegate { dr[3] = "暂停上传"; });
                        fs.Close();
                        return false;
                    }
                    
                }


                // 计算剩余网盘空间（只在新建上传时；继续上传时已算过，服务器的路径也已记下）
                if (fileIdAndPath[1] != null)
                {
                    // fileIdAndPath[1] is set only when the server file was created in this call,
                    // so a resumed upload is not charged twice. Example: 1000000 remaining and
                    // 300000 data bytes leave "700000", which is stored locally and sent to the
                    // server.
                    Int64 remainVol = Convert.ToInt64(Program.NetDiskInfos[4]) - fileLength;
                    Program.NetDiskInfos[4] = Convert.ToString(remainVol);
                    iCofferWebService.UpdateRemainVolume(Program.NetDiskInfos[4], Program.UserCompany);
                }

                // 取得服务器上的文件本地路径
                string newUploadPath = dr[9].ToString();

                // Splits the server path at its last backslash. For X\Y\f.bin, tempString is f.bin
                // and filePahtOfNet is X\Y\ with the trailing backslash kept; tempString is then
                // replaced by the upload name.
                string tempString = newUploadPath.Substring(newUploadPath.LastIndexOf("\\") + 1);
                string filePahtOfNet = newUploadPath.Substring(0, newUploadPath.Length - tempString.Length);
                tempString = uploadFileName;

                // dr[14] counts blocks the server has accepted. Every block but the last is a full
                // 131088 bytes, so readLength starts at 131088 times that count (3 blocks give
                // 393264), and the stream skips the header plus the bytes already sent.
                int thisPart = (int)dr[14];
                fs.Position = 12 + workDonePrevious;

                    // 应该上传的文件长度，已读文件流长度
                Int64 readLength = 131088L * thisPart;

                // fileWriteTime carries the smoothed seconds per block from one iteration to the
                // next. avgrage is the weight given to that history, so each new block time counts
                // for the other half.
                double fileWriteTime = 0, avgrage = 0.5;
                // Example with 300000 data bytes: reads of 131088, 131088 and 37824 bytes, the
                // last one shortened because readLength + 131088 would pass fileLength. The loop
                // ends when readLength reaches 300000.
                do
                {
                    // 记录上传的次数
                    thisPart++;
                    // 亦可使用 dr[14] = thisPart; 来进行块号记录
                    // 获取本次要上传的字节数
                    int uploadLength = 131088;
		            // 如果文件长度减去已传输的长度 小于 131088 则，取小的值
                    if (readLength + 131088 > fileLength)
                    {
                        uploadLength = Convert.ToInt32(fileLength - readLength);
                    }
                    // 从服务器取得上传块大小的字节数值
                    byte[] fileDataByes = new byte[uploadLength];
                    // 对文件流操作，把字节数值写入byte[]内存变量
                    uploadLength = fs.Read(fileDataByes, 0, uploadLength);
                    // 如果读到的内存变量长度 = 上传块大小
                    if (uploadLength == 131088)
                    {
                        //定义时间计数器
                        DateTime dt3, dt4;

                        bool serverReturnValue;
                        dt3 = DateTime.Now;
                        //传输块，判断是否传输成功
                        try
                        {
							// Block bytes go out exactly as read from the file, with no encrypt
							// call. thisPart was incremented first, so block numbers are 1-based
							// and continue from the saved count on resume.
							serverReturnValue = iCofferWebService.uploadWebFilesBlockNew(dr[9].ToString(), filePahtOfNet, tempString, thisPart, fileDataByes);
                        }
                        catch
                        {
                            // Any exception from the service counts the same as a false return:
                            // the block is treated as failed.
                            serverReturnValue = false;
                        }
                        if (serverReturnValue)
                        {
                            this.Invoke((MethodInvoker)delegate
                            {
                                //传输块，计算当前剩余时间和传输速率  到－由于IC PDF等文件有很多小的数据报，因此不用考虑在此乘2
                                //传输速率的粗略假设：当前传输块时间*0.双上期值*0.5=传输速率 
                                dt4 = DateTime.Now;
                                TimeSpan ts3 = dt4 - dt3;
                                // Exponential smoothing of seconds per block. A first block of 2 s
                                // gives 0*0.5 + 2*0.5 = 1.0, and a following 3 s block gives
                                // 1.0*0.5 + 3*0.5 = 2.0. The speed is 131.088 KB divided by that
                                // time.
                                double timecost = fileWriteTime * avgrage + ts3.TotalSeconds * (1 - avgrage);
                                string fileTime = (131.088 / (timecost)).ToString();
                                // Cuts the decimals only when more than two digits follow the
                                // point: 131.088 becomes 131, while 65.5 stays 65.5.
                                if (fileTime.Contains(".") && fileTime.Length > fileTime.IndexOf('.') + 3)
                                {
                                    fileTime = fileTime.Substring(0, fileTime.IndexOf('.'));
                                }
                                dr[4] = fileTime + "KB/S";
                                fileWriteTime = timecost;

                                // 计算主线已传输的字节数					
                                workDonePrevious += fileDataByes.Length;

                                // 传输速率DTSB 把当前速率*100用来调整剩余时间的精确度
                                double remainSeconds = (fileLength - workDonePrevious) * timecost / 131088d;
                                // Remaining blocks times smoothed seconds per block. With 300000
                                // bytes, 131088 done and 1.0 s per block, 168912 * 1.0 / 131088 ≈
                                // 1.29 s.
                                TimeSpan tsUpload = TimeSpan.FromSeconds(remainSeconds);
                                dr[6] = tsUpload.ToString();

                                // 如果文件长度=0，进度条置100
                                if (fileLength == 0)
                                {
                                    percentage = 100;
                                }
                                // 如果文件长度!=0，计算百分比
                                else
                                {
                                    // Example: 262176 of 300000 bytes gives 87.39, stored as 87.
                                    // The zero-length case above avoids dividing by zero.
                                    percentage = (int)((float)workDonePrevious / (float)fileLength * 100);
                                }

                                // DataRow 进度条当前值
                                dr[2] = percentage;
                                // DataRow 已经传输的长度
                                dr[10] = workDonePrevious;
                                // DataRow 当前上传到第几块了
                                dr[14] = thisPart;
                            });
                        }
                        else
                        {
                            // A failed block stops the loop with readLength short of fileLength,
                            // so the size update is skipped. The row keeps the counts from the
                            // last good block, and the method still returns true.
                            e.Cancel = true;
                            break;
                        }
                        // Cancellation is checked only after a block has been sent and recorded,
                        // never in the middle of one.
                        if (worker.CancellationPending)
                        {
                            e.Cancel = true;
                            break;
                        }
                        // percentage and workDonePrevious were updated inside the synchronous
                        // Invoke, so this reports the values for the block just finished.
                        worker.ReportProgress(percentage, workDonePrevious.ToString());
                    }
                    // 如果读到的内存变量长度 < 上传块大小
                    else if (uploadLength > 0)
                    {
                        // A read shorter than a full block is the file's last chunk. The copy's
                        // length is what workDonePrevious advances by.
                        byte[] tempdata = new byte[uploadLength];
                        Array.Copy(fileDataByes, 0, tempdata, 0, uploadLength);

                        // 应传文件字节数，最后一次的字节数
                        int uploadChunk = tempdata.Length;

                        bool serverReturnValue;

                        //定义时间计数器
                        //多线程中用定义的变量，不能使用上面定义的变量
                        DateTime dt5, dt6;
                        //传输块前当前时间
                        dt5 = DateTime.Now;

                        try
                        {  
                            serverReturnValue = iCofferWebService.uploadWebFilesBlockNew(dr[9].ToString(), filePahtOfNet, tempString, thisPart, fileDataByes);
                        }
                        catch (Exception ex)
                        {
                            serverReturnValue = false;
                        }
                        if (serverReturnValue)
                        {
                            this.Invoke((MethodInvoker)delegate
                            {
                                //传输块，计算当前剩余时间和传输速率  到－由于ICOFFER文件或PDF等文件有很多小的数据报，因此不用考虑在此乘2
                                //传输速率的粗略假设：当前传输块时间*0.双上期值*0.5=传输速率 
                                //传输块后当前时间
                                dt6 = DateTime.Now;
                                //计算传输块前后时间差
                                TimeSpan ts4 = dt6 - dt5;
                                //传输时间加权计算
                                double timecost = fileWriteTime * avgrage + ts4.TotalSeconds * (1 - avgrage);
                                //传输速率计算
                                string fileTime = (uploadLength / (timecost * 1000)).ToString();

                                // For this last chunk the speed uses the chunk's own byte count
                                // over milliseconds: 37824 bytes in 0.5 s gives 75.648, shown as
                                // 75.
                                if (fileTime.Contains(".") && fileTime.Length > fileTime.IndexOf('.') + 3)
                                {
                                    fileTime = fileTime.Substring(0, fileTime.IndexOf('.'));
                                }
                                dr[4] = fileTime + "KB/S";
                                //更新时间值
                                fileWriteTime = timecost;

                                // 计算主线程传输的字节数
                                workDonePrevious += uploadChunk;

                                // 计算传输速率  把当前速率*100用来调整剩余时间的精确度
                                double remainSeconds = (fileLength - workDonePrevious) * timecost / 131088d;
                                TimeSpan tsUpload = TimeSpan.FromSeconds(remainSeconds);
                                // Keeps the hh:mm:ss part of the TimeSpan text, e.g. 00:00:01 from
                                // 00:00:01.2886000.
                                dr[6] = tsUpload.ToString().Substring(0, 8);

                                // 如果文件长度=0，进度条置100
                                if (fileLength == 0)
                                {
                                    percentage = 100;
                                }
                                // 如果文件长度!=0，计算百分比
                                else
                                {
                                    percentage = (int)((float)workDonePrevious / (float)fileLength * 100);
                                }


                                // DataRow 进度条当前值
                                dr[2] = percentage;
                                // DataRow 当前上传到第几块了
                                dr[14] = thisPart;
                            });
                        }
                        else
                        {
                            e.Cancel = true;
                            break;
                        }
                        if (worker.CancellationPending)
                        {
                            e.Cancel = true;
                            break;
                        }
                        worker.ReportProgress(percentage, workDonePrevious.ToString());
                    }
                    // readLength advances by what was actually read. With zero data bytes the read
                    // returns 0, neither branch runs, readLength stays 0, and the loop ends after
                    // one pass with nothing sent.
                    readLength += uploadLength;
                } while (readLength < fileLength);
                fs.Close();
                // 如果传输成功，更新Filestate
                if (readLength == fileLength)
                {
                    // Only a full run, readLength equal to fileLength, asks the server to finalise
                    // the size. Inbox files are finalised by path, folder files by the ID found or
                    // created above.
                    if (dr[7].ToString() == "收件箱")
                    {
                        iCofferWebService.UpdatePrivateFileSizeNew(dr[9].ToString());
                    }
                    else
                    {
                        iCofferWebService.UpdateFileSizeNew(fileIdAndPath[0], dr[9].ToString());
                    }
                }

            }
            // not iCoffer file
            else
            {
                // 已上传的文件长度
		        Int64 workDonePrevious;
                // 当前百分比
                int percentage = (int)dr[2];

                // Plain files: every chunk of up to 131072 bytes is encrypted with
                // AESKeyFromService before it is sent. The row tracks plain bytes (dr[10]) and
                // encrypted bytes (dr[11]) separately.
                string[] fileIdAndPath = new string[2];
                string fileName = System.IO.Path.GetFileName(filePath);
                if (dr[9].ToString() == "")
                {
                    if (dr[7].ToString() == "收件箱")
                    {
                        // ws中 创建文件后返回文件夹路径 路径由服务器端控制，不由上传文件地址控制
                        fileIdAndPath = iCofferWebService.uploadPrivateFileALL1(userInfo, fileName, recieverlist, Msg, Program.serviceDiskForUpload);
                    }
                    else
                    {
                        string[] fileInfor = { fileName, dr[7].ToString(), parentID };
                        //  ws中 创建文件后返回文件夹路径 路径由服务器端控制，不由上传文件地址控制
                        fileIdAndPath = iCofferWebService.uploadWebFilesALL1(userInfo, fileInfor, Program.serviceDiskForUpload, backgroundWorkerNum);
                    }
                    this.Invoke((MethodInvoker)delegate { dr[9] = fileIdAndPath[1]; });
                }
                else if (dr[7].ToString() != "收件箱")
                {
                    try
                    {
                        fileIdAndPath[0] = iCofferWebService.GetFileIdByPath(dr[9].ToString());
                    }
                    catch (Exception ex)
                    {
                        MessageBox.Show(ex.ToString());
                        this.Invoke((MethodInvoker)delegate { dr[3] = "暂停上传"; });
                        fs.Close();
                        return false;
                    }
                }

                // 计算剩余网盘空间（只在新建上传时；继续上传时已算过，服务器的路径也已记下）
                if (fileIdAndPath[1] != null)
                {
                    Int64 remainVol = Convert.ToInt64(Program.NetDiskInfos[4]) - fileLength;
                    Program.NetDiskInfos[4] = Convert.ToString(remainVol);
                    iCofferWebService.UpdateRemainVolume(Program.NetDiskInfos[4], Program.UserCompany);
                }

                // 取得服务器上的文件本地路径
                string newUploadPath = dr[9].ToString();
                string tempString = newUploadPath.Substring(newUploadPath.LastIndexOf("\\") + 1);
                string filePahtOfNet = newUploadPath.Substring(0, newUploadPath.Length - tempString.Length);
                // As in the other branch, the server path is split at its last backslash, and the
                // local file name replaces the last segment.
                tempString = fileName;

                int thisPart = (int)dr[14];

                workDonePrevious = (long)dr[10];
                long incryptedLength = (long)dr[11];

                // The plain resume offset is the plain bytes already sent, and readLength is
                // 131072 per accepted block, so 3 blocks give 393216.
                fs.Position = workDonePrevious;
                Int64 readLength = 131072L * thisPart;

                percentage = (int)dr[2];

                // A weight of 0.7 keeps more of the previous block time than the 0.5 used for
                // .icoffer uploads, so the displayed speed changes more slowly.
                double fileWriteTime = 0, avgrage = 0.7;
                do
                {
                    // 记录发送的次数
                    thisPart++;
                    // 获取本次要发送的字节数
                    int uploadLength = 131072;
                    if (readLength + 131072 > fileLength)
                    {
                        uploadLength = Convert.ToInt32(fileLength - readLength);
                    }
                    // 从服务器取得上传块大小的字节数值
                    byte[] fileDataByes = new byte[uploadLength];
                    // 对文件流操作，把字节数值写入byte[]内存变量
                    uploadLength = fs.Read(fileDataByes, 0, uploadLength);
                    // 如果读到的内存变量长度 = 上传块大小
                    if (uploadLength == 131072)
                    {
                        // 传输的数据进行加密
                        byte[] encryptedData131072 = encrypt(fileDataByes, AESKeyFromService);

                        // encrypt turns a full 131072-byte chunk into 131088 bytes. Under the
                        // RijndaelManaged default PKCS7 padding, input that is already a multiple
                        // of 16 gains one whole 16-byte block, which matches the block size the
                        // .icoffer branch and the downloads work in.
                        bool serverReturnValue;

                        DateTime dt1, dt2;


                        dt1 = DateTime.Now;
                        //字节合法传输，操作
                        try
                        {
                            // The encrypted block is sent under the same 1-based block numbering
                            // as the .icoffer branch.
                            serverReturnValue = iCofferWebService.uploadWebFilesBlockNew(dr[9].ToString(), filePahtOfNet, tempString, thisPart, encryptedData131072);
                        }

                        catch (Exception ex)
                        {
                            serverReturnValue = false;
                        }

                        // 如果传到的字节长度等于已传的字节长度
                        if (serverReturnValue)
                        {
                            this.Invoke((MethodInvoker)delegate
                            {
                                //传输块，计算当前剩余时间和传输速率  到－由于ICOFFER文件或PDF等文件有很多小的数据报，因此不用考虑在此乘2
                                //传输速率的粗略假设：当前传输块时间*0.双上期值*0.5=传输速率 
                                dt2 = DateTime.Now;
                                //计算传输块前后时间差
                                TimeSpan ts1 = dt2 - dt1;
                                //传输时间加权计算
                                double timecost = fileWriteTime * avgrage + ts1.TotalSeconds * (1 - avgrage);
                                //传输速率计算
                                string fileTime = (131.072 / (timecost)).ToString();

                                if (fileTime.Contains(".") && fileTime.Length > fileTime.IndexOf('.') + 3)
                                {
                                    fileTime = fileTime.Substring(0, fileTime.IndexOf('.'));
                                }
                                dr[4] = fileTime + "KB/S";
                                //更新时间值
                                fileWriteTime = timecost;

                                //计算明文传输的字节数
                                workDonePrevious += uploadLength;

                                // 计算密文传输字节数	
                                incryptedLength += encryptedData131072.Length;

                                // 计算传输速率  把当前速率*100用来调整剩余时间的精确度
                                double remainSeconds = (fileLength - workDonePrevious) * timecost / 131072d;
                                TimeSpan tsUpload = TimeSpan.FromSeconds(remainSeconds);
                                dr[6] = tsUpload.ToString().Substring(0, 8);

                                // 如果文件长度=0，进度条置100
                                if (fileLength == 0)
                                {
                                    percentage = 100;
                                }
                                // 如果文件长度!=0，计算百分比
                                else
                                {
                                    percentage = (int)((float)workDonePrevious / (float)fileLength * 100);
                                }

                                // DataRow 进度条当前值
                                dr[2] = percentage;
                                // DataRow 已经传输的长度
                                dr[10] = workDonePrevious;
                                // DataRow 已经传输的长度
                                dr[11] = incryptedLength;
                                // DataRow 当前上传到第几块了

                                dr[14] = thisPart;
                            });
                        }
                        else
                        {
                            e.Cancel = true;
                            break;
                        }
                        if (worker.CancellationPending)
                        {
                            e.Cancel = true;
                            break;
                        }
                        worker.ReportProgress(percentage, workDonePrevious.ToString());
                    }
                    else if (uploadLength >= 0)
                    {
                        // Handles the last chunk, or the only one. With an empty file the read
                        // returns 0 and this branch still runs: encrypting zero bytes yields one
                        // 16-byte padding block, so the server receives one block and percentage
                        // becomes 100. A 37856-byte chunk, already a multiple of 16, is encrypted
                        // to 37872 bytes.
                        byte[] tempdata = new byte[uploadLength];
                        Array.Copy(fileDataByes, 0, tempdata, 0, uploadLength);
                        // 应传文件字节数，最后一次的字节数
                        tempdata = encrypt(tempdata, AESKeyFromService);

                        bool serverReturnValue;

                        DateTime dt1, dt2;

                        //字节合法传输，操作
                        //定义时间计数器
                        dt1 = DateTime.Now;
                        try
                        {
                            serverReturnValue = iCofferWebService.uploadWebFilesBlockNew(dr[9].ToString(), filePahtOfNet, tempString, thisPart, tempdata);
                        }
                        catch (Exception ex)
                        {
                            serverReturnValue = false;
                        }

                        // 如果传到的字节长度等于已传的字节长度
                        if (serverReturnValue)
                        {
                            this.Invoke((MethodInvoker)delegate
                            {
                                //传输块，计算当前剩余时间和传输速率  到－由于ICOFFER文件或PDF等文件有很多小的数据报，因此不用考虑在此乘2
                                //传输速率的粗略假设：当前传输块时间*0.双上期值*0.5=传输速率 
                                dt2 = DateTime.Now;
                                //计算传输块前后时间差
                                TimeSpan ts1 = dt2 - dt1;
                                //传输时间加权计算
                                double timecost = fileWriteTime * avgrage + ts1.TotalSeconds * (1 - avgrage);
                                //传输速率计算
                                string fileTime = (uploadLength / (timecost * 1000)).ToString();

                                if (fileTime.Contains(".") && fileTime.Length > fileTime.IndexOf('.') + 3)
                                {
                                    fileTime = fileTime.Substring(0, fileTime.IndexOf('.'));
                                }
                                dr[4] = fileTime + "KB/S";
                                //更新时间值
                                fileWriteTime = timecost;

                                // 计算主线程传输的字节数
                                workDonePrevious += uploadLength;
                                // dr[11] grows by the encrypted length, which is between 1 and 16
                                // bytes more than the plain chunk.
                                incryptedLength += tempdata.Length;

                                // 计算传输速率  把当前速率*100用来调整剩余时间的精确度
                                double remainSeconds = (fileLength - workDonePrevious) * timecost / 131072d;
                                TimeSpan tsUpload = TimeSpan.FromSeconds(remainSeconds);
                                dr[6] = tsUpload.ToString();

                                // 如果文件长度=0，进度条置100
                                if (fileLength == 0)
                                {
                                    percentage = 100;
                                }
                                // 如果文件长度!=0，计算百分比
                                else
                                {
                                    percentage = (int)((float)workDonePrevious / (float)fileLength * 100);
                                }


                                // DataRow 进度条当前值
                                dr[2] = percentage;
                                // DataRow 已经传输的长度
                                dr[10] = workDonePrevious;
                                // DataRow 已经传输的长度
                                dr[11] = incryptedLength;
                                // DataRow 当前上传到第几块了
                                dr[14] = thisPart;
                            });
                        }
                        else
                        {
                            e.Cancel = true;
                            break;
                        }
                        if (worker.CancellationPending)
                        {
                            e.Cancel = true;
                            break;
                        }
                        worker.ReportProgress(percentage, workDonePrevious.ToString());
                    }
                    // For the empty file readLength stays 0 and equals fileLength, so the loop
                    // stops after that single block and the size update below still runs.
                    readLength += uploadLength;
                } while (readLength < fileLength);
                fs.Close();
                if (readLength == fileLength)
                {
                    if (dr[7].ToString() == "收件箱")
                    {
                        iCofferWebService.UpdatePrivateFileSizeNew(dr[9].ToString());
                    }
                    else
                    {
                        iCofferWebService.UpdateFileSizeNew(fileIdAndPath[0], dr[9].ToString());
                    }
                }
            }
            // A move deletes the local file only once the whole file is on the server.
            if (backPri && !e.Cancel)
            {
                // e.Cancel is set only by the block loops, and the early returns never reach this
                // point. After the delete, CopyFrom, the name, path and size arrays and isCut are
                // all reset, so none of this move's selection stays set.
                DeleteFile(filePath);
                CopyFrom = null;
                localFilesNameArray = null;
                netFilesNameArray = null;
                netFilesPathArray = null;
                fileSizeArray = null;
                DownfileSizeArray = null;
                isCut = false;
                GC.Collect();

            }
            // Reached after a completed, failed or cancelled loop alike; callers tell these apart
            // by e.Cancel and the row's counts.
            return true;
        }
        /// <summary>
        /// 下载文件
        /// </summary>
        /// <param name="worker"></param>
        /// <param name="e"></param>
        /// <param name="dr"></param>
        /// <returns></returns>
        private bool DownloadFilesDecrypt11(BackgroundWorker worker, System.ComponentModel.DoWorkEventArgs e, DataRow dr)
        {
            // 本地路径
            string localPath = dr[8].ToString();
            // Downloads by server byte offset. Each DownloadFileData call gets workDone, the
            // encrypted bytes already fetched (dr[11]). Every block is decrypted and then written
            // at dataBlockStartPosition, the plain bytes already on disk (dr[10]), and dr[1] is
            // read as the end length. Returns false when the partial file vanished, cannot be
            // opened, or a block fails to decrypt; otherwise returns true, with e.Cancel marking a
            // stopped run.
            string pd = localPath + "\\" + dr[0].ToString();

            // 已传输的长度
            Int64 dataBlockStartPosition = (long)dr[10];
            // 已读长度（解密前字节）
            Int64 workDone = (long)dr[11];
            
            // 要传输的文件名
            byte[] bytData_filecontent;
            // 服务器文件长度
            Int64 dataBlockEndPosition = Convert.ToInt64(dr[1].ToString());
            int percentage = (int)dr[2];
            bool backPri = (bool)dr[13];
            string thisFilePath = dr[9].ToString();

            // A resume (offset above 0) whose partial file is gone cannot continue, so the row is
            // dropped and the server is asked to delete the unfinished entry.
            if (dataBlockStartPosition > 0 && !File.Exists(pd))
            {
                MessageBox.Show("下载错误！本地文件已被已删除！请重新下载", "错误", MessageBoxButtons.OK ,MessageBoxIcon.Hand);
                ds_TempSet.Tables["上传下载列表"].Rows.Remove(dr);
                string[] temp1 = thisFilePath.Split('\\');
                // Each single backslash in the server path becomes two before the path is sent, so
                // a\b is passed as a\\b.
                thisFilePath = String.Join("\\\\", temp1);
                string[] userInfo = { Program.UserUKSN, Program.UserName, Program.UserCompany };
                iCofferWebService.DeleteUnfinishedFile(userInfo, dr[8].ToString(), thisFilePath);
                return false;
            }

            // 打开网盘本地文件
            FileStream fs;
            try
            {
                // A resume opens the existing partial file and seeks to the end of the written
                // data. A fresh download uses Create, which truncates any file of the same name.
                fs = new FileStream(pd, dataBlockStartPosition > 0 ? FileMode.OpenOrCreate : FileMode.Create, FileAccess.Write);
                // 写入文件流位置从0开始，续传从关闭后的位置
                fs.Position = dataBlockStartPosition;
            }
            catch (IOException ie)
            {
                MessageBox.Show(ie.ToString());
                return false;
            }

            //传输块
            double fileWriteTime = 0, avgrage = 0.5;
            // One iteration per block: fetch, time, decrypt, append, then record progress.
            do
            {
                // DateTime,计算传输时间，传输先于计时器
                DateTime dt1, dt2;
                // 传输块
                //传输块前当前时间
                dt1 = DateTime.Now;
                // 每次传输的数据大小为131072
                try
                {
                    // Any exception is turned into a null block, which cancels the run below.
                    bytData_filecontent = iCofferWebService.DownloadFileData(dr[9].ToString(), workDone);
                }
                catch (Exception ex)
                {
                    bytData_filecontent = null;
                }
                // A block the server cannot give pauses the download, as a failed upload block does.
                if (bytData_filecontent == null)
                {
                    e.Cancel = true;
                    break;
                }
                if (bytData_filecontent != null)
                {
                    //传输块，计算当前剩余时间和传输速率  到－由于ICOFFER文件或PDF等文件有很多小的数据报，因此不用考虑在此乘2
                    //传输速率的粗略假设：当前传输块时间*0.双上期值*0.5=传输速率 
                    //传输块后当前时间
                    dt2 = DateTime.Now;
                    //计算传输块前后时间差
                    TimeSpan ts1 = dt2 - dt1;
                    //传输时间加权计算
                    double timecost = fileWriteTime * avgrage + ts1.TotalSeconds * (1 - avgrage);
                    //传输速率计算
                    string fileTime = (131.088 / timecost).ToString();
                    if (fileTime.Contains(".") && fileTime.Length > fileTime.IndexOf('.') + 3)
                    {
                        fileTime = fileTime.Substring(0, fileTime.IndexOf('.'));
                    }
                    dr[4] = fileTime + "KB/S";
                    //更新时间值
                    fileWriteTime = timecost;
                    // 解密前文件长度
                    // 解密方式：解DES十解AES
                    bytData_filecontent = decrypt(bytData_filecontent, AESKeyFromService);

                    // 如果解密失败，则退出
                    if (bytData_filecontent == null)
                    {
                        // decrypt returns null when the block will not decrypt with
                        // AESKeyFromService. The row is then paused with 暂停下载, and the partial
                        // file is kept.
                        MessageBox.Show("解密出错！", "提示", MessageBoxButtons.OK, MessageBoxIcon.Hand);
                        dr[3] = "暂停下载";
                        fs.Close();
                        return false;
                    }

                    // 从返回的字节数组中写入本地文件
                    fs.Write(bytData_filecontent, 0, bytData_filecontent.Length);
                    fs.Flush();

                    // 解密后数据长度
                    dataBlockStartPosition += (long)bytData_filecontent.Length;
                    // 解密前长度 偏移量 131072从客户端发送到服务器端就决定了的

                    workDone += 131088;

                    // 传输速率DTSB 把当前速率*100用来调整剩余时间的精确度
                    double remainSeconds = (dataBlockEndPosition - workDone) * timecost / 131088d;
                    // workDone grows by a full encrypted block whatever the block's real size, so
                    // the loop ends once it reaches or passes the end length. A 200000-byte server
                    // file takes two passes: 131088, then 262176.
                    TimeSpan tsUpload = TimeSpan.FromSeconds(remainSeconds);
                    dr[6] = tsUpload.ToString().Substring(0, 8);

                    // 如果文件长度=0，进度条置100
                    if (dataBlockEndPosition == 0)
                    {
                        percentage = 100;
                    }
                    // 如果文件长度!=0，计算百分比
                    else
                    {
                        percentage = (int)((float)workDone / (float)dataBlockEndPosition * 100);
                    }

                    // DataRow 进度条当前值
                    dr[2] = percentage;
                    // DataRow 已经传输的长度
                    dr[10] = dataBlockStartPosition;
                    // DataRow 已经传输的长度
                    dr[11] = workDone;
                }
                if (worker.CancellationPending)
                {
                    e.Cancel = true;
                    break;
                }
                worker.ReportProgress(percentage, dataBlockStartPosition.ToString());
            } while (workDone < dataBlockEndPosition);
            fs.Close();
            // 传输完毕
            if (workDone >= dataBlockEndPosition)
            {
                // Completion is logged to the server only when the counted offset reached the end
                // length, never after a cancel or a failed block.
                dr[2] = 100;
                string[] userInfo = { Program.UserUKSN, Program.UserName, Program.UserCompany };
                string[] fileInfo = { dr[0].ToString(), dr[7].ToString() };
                iCofferWebService.LOG_DownloadFile(userInfo, fileInfo);
            }
            // A move deletes the server copy only once the whole file is here.
            if (backPri && workDone >= dataBlockEndPosition)
            {
                // Uses the same backslash doubling. Inbox files are deleted through the
                // private-file call and others through DeleteUnfinishedFile, both with dr[7] as
                // the folder argument.
                string[] temp1 = thisFilePath.Split('\\');
                thisFilePath = String.Join("\\\\", temp1);
                string[] userInfo = { Program.UserUKSN, Program.UserName, Program.UserCompany };
                if (dr[7].ToString().Equals("收件箱"))
                {
                    iCofferWebService.DeleteUnfinishedPrivateFile(userInfo, dr[7].ToString(), thisFilePath);
                }
                else
                {
                    iCofferWebService.DeleteUnfinishedFile(userInfo, dr[7].ToString(), thisFilePath);
                }
            }
            return true;
        }
        /// <summary>
        /// 下载文件
        /// </summary>
        /// <param name="worker"></param>
        /// <param name="e"></param>
        /// <param name="dr"></param>
        /// <returns></returns>
        private bool DownloadFilesDecrypt(BackgroundWorker worker, System.ComponentModel.DoWorkEventArgs e, DataRow dr)
        {
            // 本地路径
            string localPath = dr[8].ToString();
            // Downloads by block number. The service gets the server folder, the name without its
            // last eight characters, the 1-based block number and workDone. The resume offset is
            // rebuilt from the block count dr[14] rather than read from dr[10]. With dr[5] equal
            // to unDecrypt, blocks are stored still encrypted behind the 12-byte user header that
            // UploadFiles checks; otherwise each block is decrypted first. dr[15] is taken as the
            // end length, and all row writes go through Invoke.
            string pd = localPath + "\\" + dr[0].ToString();

            // 已传输的长度
            Int64 dataBlockStartPosition = 0;
            
            // Example: 3 blocks done gives 393264 for stored-encrypted files (131088 each) or
            // 393216 for decrypted ones (131072 each, the plain size of a full block).
            if (dr[5].ToString() == "unDecrypt")
            {
                dataBlockStartPosition = (int)dr[14] * 131088L;
            }
            else
            {
                dataBlockStartPosition = (int)dr[14] * 131072L;
            }
            // 已读长度（解密前字节）
            Int64 workDone = (long)dr[11];

            // 要传输的文件名
            byte[] bytData_filecontent;
            // 服务器文件长度
            Int64 dataBlockEndPosition = Convert.ToInt64(dr[15].ToString());
            int percentage = (int)dr[2];
            bool backPri = (bool)dr[13];
            string thisFilePath = dr[9].ToString();
            // As in DownloadFilesDecrypt11, a resume whose partial file is gone drops the row and
            // the unfinished server entry and returns false.
            if (dataBlockStartPosition > 0 && !File.Exists(pd))
            {
                MessageBox.Show("下载错误！本地文件已被已删除！请重新下载", "错误", MessageBoxButtons.OK, MessageBoxIcon.Hand);
                this.Invoke((MethodInvoker)delegate { ds_TempSet.Tables["上传下载列表"].Rows.Remove(dr); });
                string[] temp1 = thisFilePath.Split('\\');
                thisFilePath = String.Join("\\\\", temp1);
                string[] userInfo = { Program.UserUKSN, Program.UserName, Program.UserCompany };
                iCofferWebService.DeleteUnfinishedFile(userInfo, dr[8].ToString(), thisFilePath);
                return false;
            }

            // 打开网盘本地文件
            FileStream fs;
            try
            {
                fs = new FileStream(pd, dataBlockStartPosition > 0 ? FileMode.OpenOrCreate : FileMode.Create, FileAccess.Write);
                // 写入文件流位置从0开始，续传从关闭后的位置
                fs.Position = dataBlockStartPosition;
            }
            catch (IOException ie)
            {
                MessageBox.Show(ie.ToString());
                return false;
            }
            // unDecrypt files start with the 12-byte header. A fresh download (offset 0, the only
            // possible value below 12) writes it first, which leaves the stream at 12 so block 1
            // follows it. A resume seeks past header plus stored blocks, e.g. 393264 + 12 =
            // 393276.
            if (dr[5].ToString() == "unDecrypt")
            {
                if (dataBlockStartPosition < 12)
                {
                    fs.Position = 0;
                    // GetMd5Str returns 16 hex characters, all valid Base64, and these decode to
                    // exactly 12 bytes.
                    byte[] md5ForUncheckWrite = Convert.FromBase64String(GetMd5Str(Program.UserUKSN));
                    fs.Write(md5ForUncheckWrite, 0, md5ForUncheckWrite.Length);
                    fs.Flush();
                }
                else
                {
                    fs.Position = dataBlockStartPosition + 12;
                }
            }
            // The server path is split at its last backslash into filePathOfNet, which keeps the
            // trailing backslash, and the last segment. That segment then loses its last eight
            // characters, so a 12-character name keeps 4.
            string tempString = dr[9].ToString();
            tempString = tempString.Substring(tempString.LastIndexOf("\\") + 1);
            string filePathOfNet = dr[9].ToString().Substring(0, dr[9].ToString().Length - tempString.Length);
            tempString = tempString.Substring(0, tempString.Length - 8);

            // numberOfSeqments resumes from dr[14] and is incremented before each request, so the
            // first block requested is dr[14] + 1.
            int numberOfSeqments = Convert.ToInt32(dr[14]);

            //传输块
            double fileWriteTime = 0, avgrage = 0.5;
            do
            {
                // 记录上传的次数
                numberOfSeqments++;

                // DateTime,计算传输时间，传输先于计时器
                DateTime dt1, dt2;
                // 传输块
                //传输块前当前时间
                dt1 = DateTime.Now;
                // 每次传输的数据大小为131072

                try
                {
                    // workDone, the encrypted bytes fetched so far, is passed along with the block
                    // number. Any exception becomes a null block, which cancels the run.
                    bytData_filecontent = iCofferWebService.downloadUserWebFilesBlockNew(dr[9].ToString(), filePathOfNet, tempString, numberOfSeqments, workDone);
                }
                catch (Exception ex)
                {
                    bytData_filecontent = null;
                }
                // A block the server cannot give pauses the download, as a failed upload block does.
                if (bytData_filecontent == null)
                {
                    e.Cancel = true;
                    break;
                }
                if (bytData_filecontent != null)
                {
                    //传输块，计算当前剩余时间和传输速率  到－由于ICOFFER文件或PDF等文件有很多小的数据报，因此不用考虑在此乘2
                    //传输速率的粗略假设：当前传输块时间*0.双上期值*0.5=传输速率 
                    //传输块后当前时间
                    dt2 = DateTime.Now;
                    //计算传输块前后时间差
                    TimeSpan ts1 = dt2 - dt1;
                    //传输时间加权计算
                    double timecost = fileWriteTime * avgrage + ts1.TotalSeconds * (1 - avgrage);
                    //传输速率计算
                    string fileTime = (131.088 / timecost).ToString();
                    if (fileTime.Contains(".") && fileTime.Length > fileTime.IndexOf('.') + 3)
                    {
                        fileTime = fileTime.Substring(0, fileTime.IndexOf('.'));
                    }
                    // Only the speed column is written here; the other columns are written
                    // together after the block is on disk.
                    this.Invoke((MethodInvoker)delegate { dr[4] = fileTime + "KB/S"; });
                    //更新时间值
                    fileWriteTime = timecost;
                    // 解密前文件长度
                    // 解密方式：解DES十解AES
                    if (dr[5].ToString() != "unDecrypt")
                    {
                        // In unDecrypt mode the block is written as received, so each full block
                        // adds 131088 bytes to the file, the layout UploadFiles reads back.
                        bytData_filecontent = decrypt(bytData_filecontent, AESKeyFromService);
                    }

                    // 如果解密失败，则退出
                    if (bytData_filecontent == null)
                    {
                        MessageBox.Show("解密出错！", "提示", MessageBoxButtons.OK, MessageBoxIcon.Hand);
                        this.Invoke((MethodInvoker)delegate { dr[3] = "暂停下载"; });
                        fs.Close();
                        return false;
                    }

                    // 从返回的字节数组中写入本地文件
                    fs.Write(bytData_filecontent, 0, bytData_filecontent.Length);
                    // Flushing after each block puts the bytes in the file before the row records
                    // them as done.
                    fs.Flush();

                    // 解密后数据长度
                    dataBlockStartPosition += (long)bytData_filecontent.Length;
                    // 解密前长度 偏移量 131072从客户端发送到服务器端就决定了的

                    workDone += 131088;

                    // dr[14] is saved with the other counts so the next call can rebuild its file
                    // offset and next block number from it.
                    this.Invoke((MethodInvoker)delegate
                    {
                        // 传输速率DTSB 把当前速率*100用来调整剩余时间的精确度
                        double remainSeconds = (dataBlockEndPosition - workDone) * timecost / 131088d;
                        TimeSpan tsUpload = TimeSpan.FromSeconds(remainSeconds);
                        dr[6] = tsUpload.ToString().Substring(0, 8);

                        // 如果文件长度=0，进度条置100
                        if (dataBlockEndPosition == 0)
                        {
                            percentage = 100;
                        }
                        // 如果文件长度!=0，计算百分比
                        else
                        {
                            percentage = (int)((float)workDone / (float)dataBlockEndPosition * 100);
                        }

                        // DataRow 进度条当前值
                        dr[2] = percentage;
                        // DataRow 已经传输的长度
                        dr[10] = dataBlockStartPosition;
                        // DataRow 已经传输的长度
                        dr[11] = workDone;
                        // DataRow 已经传输的块数
                        dr[14] = numberOfSeqments;
                    });
                }
                if (worker.CancellationPending)
                {
                    e.Cancel = true;
                    break;
                }
                worker.ReportProgress(percentage, dataBlockStartPosition.ToString());
            } while (workDone < dataBlockEndPosition);
            fs.Close();
            // 传输完毕
            if (workDone >= dataBlockEndPosition)
            {                   
                // Forced to 100 because the last computed percentage can pass 100 when workDone
                // counts a whole block past the end length.
                this.Invoke((MethodInvoker)delegate { dr[2] = 100; });
                string[] userInfo = { Program.UserUKSN, Program.UserName, Program.UserCompany };
                string[] fileInfo = { dr[0].ToString(), dr[7].ToString() };
                iCofferWebService.LOG_DownloadFile(userInfo, fileInfo);
                
            }
            // A move deletes the server copy only once the whole file is here.
            if (backPri && workDone >= dataBlockEndPosition)
            {
                string[] temp1 = thisFilePath.Split('\\');
                thisFilePath = String.Join("\\\\", temp1);
                string[] userInfo = { Program.UserUKSN, Program.UserName, Program.UserCompany };
                if (dr[7].ToString().Equals("收件箱"))
                {
                    iCofferWebService.DeleteUnfinishedPrivateFile(userInfo, dr[7].ToString(), thisFilePath);
                }
                else
                {
                    iCofferWebService.DeleteUnfinishedFile(userInfo, dr[7].ToString(), thisFilePath);
                }
                // A completed move deletes the server copy and resets the same selection fields as
                // UploadFiles.
                localFilesNameArray = null;
                netFilesNameArray = null;
                netFilesPathArray = null;
                fileSizeArray = null;
                DownfileSizeArray = null;
                isCut = false;
                CopyFrom = null;
                GC.Collect();
            }
            return true;
        }
        /// <summary> 
        	/// AES方式加密   
        	/// </summary> 
        	/// <param name="byte_secretContent">要加密字符串的Byte[]数组</param> 
        	/// <param name="byte_pwdMD5">密钥Byte[]数组</param>
        	/// <returns></returns> 
        	private static byte[] encrypt(byte[] byte_secretContent, byte[] byte_pwdMD5)
        	{
            		// Encrypts in one TransformFinalBlock call with the RijndaelManaged defaults
            		// (128-bit block, CBC, PKCS7), using the same array as both key and IV. The IV
            		// must be 16 bytes, so the array must be 16 bytes too, and decrypt has to be
            		// given the same array.
            		RijndaelManaged aes = new RijndaelManaged();//实例化算法
            		ICryptoTransform cTransform = aes.CreateEncryptor(byte_pwdMD5, byte_pwdMD5);
            		byte[] resultCloudArray = cTransform.TransformFinalBlock(byte_secretContent, 0, byte_secretContent.Length);
            		return resultCloudArray;
        	}

        	/// <summary> 
        	/// AES方式解密   
        	/// </summary> 
        	/// <param name="byte_ciphertext">要解密的密文Byte[]数组</param> 
        	/// <param name="byte_pwdMD5">密钥Byte[]数组</param>
        	/// <returns></returns> 
        	private static byte[] decrypt(byte[] byte_ciphertext, byte[] byte_pwdMD5)
        	{
		    // Mirrors encrypt with the same key-as-IV. TransformFinalBlock also strips the
		    // padding, so a 131088-byte block comes back as 131072 bytes.
		    RijndaelManaged aes = new RijndaelManaged();//实例化算法
            		ICryptoTransform cTransform = aes.CreateDecryptor(byte_pwdMD5, byte_pwdMD5);
		    byte[] resultPlainArray;
		    try
		    {
			    resultPlainArray = cTransform.TransformFinalBlock(byte_ciphertext, 0, byte_ciphertext.Length);
		    }
		    catch
		    {
			    // Any failure, such as padding that does not check out under a different key,
			    // returns null, and both download methods treat null as a decryption error.
			    return null;
		    }
		    return resultPlainArray;
        	}

		/// <summary>
		/// Hashes the string's bytes in the system's default ANSI code page with MD5 and keeps
		/// bytes 4 through 11 of the 16-byte digest.
		/// </summary>
		public static string GetMd5Str(string ConvertString)
	    {
		    MD5CryptoServiceProvider md5 = new MD5CryptoServiceProvider();
		    // BitConverter.ToString prints those 8 bytes as 23 characters such as 1A-2B-..., and
		    // removing the dashes leaves 16 uppercase hex characters.
		    string hash = BitConverter.ToString(md5.ComputeHash(System.Text.Encoding.Default.GetBytes(ConvertString)), 4, 8);
		    hash = hash.Replace("-", "");
		    return hash;
	    }
	    private bool downloadFilesEncrypt(BackgroundWorker worker, System.ComponentModel.DoWorkEventArgs e)
        {
            return true;
        }

        /// <summary>
        /// Walks a backslash-separated path one segment at a time. Each search starts from the node
        /// matched for the previous segment, and the node for the last segment is returned; for
        /// a\b\c it finds a under rootNode, b under a, then c under b. A segment that matches
        /// nothing yields null, and every later search on null returns null. An empty path returns
        /// rootNode, and a trailing backslash returns the node of the segment before it.
        /// </summary>
        private TreeNode ExpandByPath
            (TreeNode rootNode, string fullpath)
        {
            while (fullpath.Length > 0)
            {
                string curnodetext;
                int i = fullpath.IndexOf("\\");
                if (i < 0)
                {
                    curnodetext = fullpath;
                    return FindNodeAndExpand(rootNode, curnodetext);
                }
                else
                {
                    curnodetext = fullpath.Substring(0, i);
                    fullpath = fullpath.Substring(i + 1, fullpath.Length - i - 1);
                    rootNode = FindNodeAndExpand(rootNode, curnodetext);
                }
            }
            return rootNode;
        }


        /// <summary>
        /// 从给定的treenode开始展开给定的节点的所有父节点。
        /// </summary>
        /// <param name="tnParent">the treenode to search to expand</param>
        /// <param name="nodetext">the text content of the child-node to search and expand,or the node itself</param>
        private TreeNode FindNodeAndExpand(TreeNode tnParent, string nodetext)
        {
            // Searches depth-first, the node first and then its children in order; the first match
            // is expanded and returned, and only that node is expanded here. The match can be
            // tnParent itself, so a search may return the node it started from.
            if (tnParent == null) return null;
            if (tnParent.Text == nodetext)
            {
                tnParent.Expand();
                return tnParent;
            }
            TreeNode tnRet = null;
            foreach (TreeNode tn in tnParent.Nodes)
            {
                tnRet = FindNodeAndExpand(tn, nodetext);
                if (tnRet != null)
                    break;
            }
            return tnRet;
        }

        /// <summary>
        /// 从给定的treenode开始查找文本相同的节点
        /// </summary>
        /// <param name="tnParent">the treenode to search</param>
        /// <param name="nodetext">the text content of the child-node to search,or the node itself</param>
        private TreeNode FindNode(TreeNode tnParent, string nodetext)
        {
            // Same depth-first search as FindNodeAndExpand but without expanding; returns null
            // when no node in the subtree has that text.
            if (tnParent == null) return null;
            if (tnParent.Text == nodetext)
            {
                return tnParent;
            }
            TreeNode tnRet = null;
            foreach (TreeNode tn in tnParent.Nodes)
            {
                tnRet = FindNode(tn, nodetext);
                if (tnRet != null)
                    break;
            }
            return tnRet;
        }

        /// <summary>
        /// Maps a Y coordinate to the displayed row of the focused grid under it, checking
        /// dgv_FileList before dgv_DownUpLoadList. Returns -1 when neither grid is focused, no row
        /// is shown, the point is on the column headers, or no displayed row contains it.
        /// </summary>
        private int GetRowIndexAt(int mouseLocation_Y)
        {
            if (dgv_FileList.Focused)
            {
                if (dgv_FileList.FirstDisplayedScrollingRowIndex < 0)
                    return -1;
                if (dgv_FileList.ColumnHeadersVisible && mouseLocation_Y <= dgv_FileList.ColumnHeadersHeight)
                    return -1;
                int firstRowIndex = dgv_FileList.FirstDisplayedScrollingRowIndex;
                int displayRows = dgv_FileList.DisplayedRowCount(true);
                // i counts only visible rows, so hidden rows are stepped over without using up the
                // DisplayedRowCount budget. With row 5 hidden, rows 6 and 7 shown and 2 displayed
                // rows, rows 6 and 7 are checked.
                for (int i = 1; i <= displayRows; )
                {
                    if (dgv_FileList.Rows[firstRowIndex].Visible)
                    {
                        Rectangle rect = dgv_FileList.GetRowDisplayRectangle(firstRowIndex, true);
                        if (rect.Top <= mouseLocation_Y && mouseLocation_Y < rect.Bottom)
                            return firstRowIndex;
                        else
                            i++;
                    }
                    firstRowIndex++;
                }
            }

            if (dgv_DownUpLoadList.Focused)
            {
                if (dgv_DownUpLoadList.FirstDisplayedScrollingRowIndex < 0)
                    return -1;
                if (dgv_DownUpLoadList.ColumnHeadersVisible && mouseLocation_Y <= dgv_DownUpLoadList.ColumnHeadersHeight)
                    return -1;
                int firstRowIndex = dgv_DownUpLoadList.FirstDisplayedScrollingRowIndex;
                int displayRows = dgv_DownUpLoadList.DisplayedRowCount(true);
                for (int i = 1; i <= displayRows; )
                {
                    if (dgv_DownUpLoadList.Rows[firstRowIndex].Visible)
                    {
                        Rectangle rect = dgv_DownUpLoadList.GetRowDisplayRectangle(firstRowIndex, true);
                        if (rect.Top <= mouseLocation_Y && mouseLocation_Y < rect.Bottom)
                            return firstRowIndex;
                        else
                            i++;
                    }
                    firstRowIndex++;
                }
            }
            return -1;
        }

        /// <summary>
        /// 判断一个网盘文件是否已经存在
        /// </summary>
        /// <param name="filenames"></param>
        /// <param name="parentid"></param>
        /// <returns></returns>
        private string CheckNetName(string[] filenames, string parentid)
        {
            // Returns each clashing name followed by a space, or an empty string when no name
            // exists in ds_AllFileList under parentid. A trailing .icoffer is dropped before
            // comparing, so a.txt.icoffer is checked and reported as a.txt.
            string nreturn = "";
            foreach (string txn in filenames)
            {
                string txnS = "";
                if (txn.IndexOf('.') != -1 && txn.Substring(txn.LastIndexOf('.')) == ".icoffer")
                {
                    txnS = txn.Substring(0, txn.LastIndexOf('.'));
                }
                else
                {
                    txnS = txn;
                }
                // Quotes are doubled for DataTable.Select, so a name such as it's.txt matches
                // literally; a null parentid compares as an empty string.
                string strSelt = "PARENT_ID='" + (parentid ?? "").Replace("'", "''") + "' and FILENAME='" + txnS.Replace("'", "''") + "'";
                DataRow[] drNewSelect = ds_AllFileList.Tables[0].Select(strSelt);
                if (drNewSelect.Length > 0)
                {
                    nreturn += txnS + " ";
                }
            }
            return nreturn;
        }

        /// <summary>
        /// 判断一个本地文件是否已经存在
        /// </summary>
        /// <param name="filenames"></param>
        /// <param name="filepath"></param>
        /// <returns></returns>
        private string CheckLocalName(string[] filenames, string filepath)
        {
            // Uses the same report format as CheckNetName, checking File.Exists on each name
            // joined to filepath with a backslash; names are reported unchanged.
            string nreturn = "";
            foreach (string txn in filenames)
            {
                if (File.Exists(filepath + "\\" + txn))
                {
                    nreturn += txn + " ";
                }
            }
            return nreturn;
        }
       
    }
}
