/*
 * Loads a firmware image from a raw binary or Intel HEX file into one fixed-size buffer, shows it
 * as a hex dump, and sends it to a device through ProtocoHelper calls. Open File starts a worker
 * thread that fills mBinFileData and mHexorBinFileInformation, then updates the size, path and
 * dump controls through Invoke-marshalled helpers. Start launches a second worker that reconnects,
 * reads the bootloader version, erases, uploads 48-byte chunks, sends a checksum and jumps to the
 * application, reporting progress on the UI thread. mIsUpgrading and mIsClosing change only under
 * mLockObject, and the worker polls mIsUpgrading between steps, so Stop or closing the form ends
 * it. Start refuses until a file has loaded, and Open File stays disabled while an upgrade runs,
 * so the buffer can't change mid-upload.
 */
using System;
using System.Linq;
using System.Text;
using System.Threading;
using System.Windows.Forms;
using 第三代915发卡器V2.Language;
using System.IO;
using 第三代915发卡器V2.Helper;
using 第三代915发卡器V2.Util;
using 第三代915发卡器V2.Properties;
using CCWin;

namespace 第三代915发卡器V2.FormUI
{
    public partial class UpgradeForm : Form
    {
        /// <summary>
        /// Upper bound on accepted file size and the length of the shared image buffer; both
        /// loaders refuse anything larger.
        /// </summary>
        private static uint MAX_BIN_FILE_SIZE = 0x1FC000;
        /// <summary>
        /// Guards the flags shared by the UI thread and the upgrade worker.
        /// </summary>
        private object mLockObject = new object();
        /// <summary>
        /// True from a Start click until Stop, the worker's end, or form close; the worker returns
        /// at its next check once it is cleared.
        /// </summary>
        private bool mIsUpgrading;
        /// <summary>
        /// Set only after a file parses fully; Start checks it before launching an upgrade.
        /// </summary>
        private bool mIsOpenFile;
        /// <summary>
        /// Once set by FormClosed, worker callbacks stop marshalling onto the form.
        /// </summary>
        private bool mIsClosing;
        /// <summary>
        /// Single buffer reused by every load; both loaders write into it from index 0, and the
        /// upload reads it from index 0.
        /// </summary>
        private byte[] mBinFileData = new byte[MAX_BIN_FILE_SIZE];
        /// <summary>
        /// One instance describes whichever file loaded last; each load overwrites its fields.
        /// </summary>
        private HexorBinFileInformationBean mHexorBinFileInformation = new HexorBinFileInformationBean();

        public UpgradeForm()
        {
            InitializeComponent();
            // Must follow InitializeComponent, because it sets text on controls that call creates.
            InitUI();
        }

        /// <summary>
        /// Describes the loaded image: type is 0 for binary and 1 for HEX, start address is the
        /// lowest HEX address (0 for binary), size is the byte span held in the buffer, and
        /// checksum is a plain byte sum.
        /// </summary>
        private class HexorBinFileInformationBean
        {
            public UInt32 uCodeFileType;

            public UInt32 uCodeFileStartAddr;

            public UInt32 uCodeFileSize;

            public UInt32 uCodeFileCheckSum;

            /// <summary>
            /// Refers to mBinFileData itself, not a copy, so later loads change what it holds.
            /// </summary>
            public byte[] cFileBuffer;

            public String filePath;

            public String fileName;
        }

        /// <summary>
        /// Runs on a worker thread, with the path passed as an object by Thread.Start.
        /// </summary>
        private void OpenBinorHexFile(object filePath)
        {
            mHexorBinFileInformation.filePath = System.IO.Path.GetFullPath((string)filePath);
            mHexorBinFileInformation.fileName = System.IO.Path.GetFileNameWithoutExtension((string)filePath);
            // Cleared first, so a refused file leaves no file marked open.
            mIsOpenFile = false;
            // Extension without its dot, compared without case, so "HEX" loads as hex too. A file
            // without one loads as a raw binary.
            var fileAttribute = System.IO.Path.GetExtension((string)filePath).TrimStart('.');
            if (fileAttribute.Equals("hex", StringComparison.OrdinalIgnoreCase))
            {
                if (!ParseHexFiletoBin((string)filePath))
                {
                    // The HEX parser fails on a missing end record, a line not starting with ':',
                    // an out-of-range address, or a bad record checksum.
                    MessageBox.Show(MulitLanguages.MESSAGE_OPEN_FILE_FAILED);
                    return;
                }
                //检验
                mHexorBinFileInformation.uCodeFileCheckSum = CheckSum(mHexorBinFileInformation.cFileBuffer, 0,
                        mHexorBinFileInformation.uCodeFileSize);
            }
            else
            {
                if (!GetBinFileAtribute((string)filePath))
                {
                    MessageBox.Show(MulitLanguages.MESSAGE_OPEN_FILE_FAILED);
                    return;
                }
            }
            // Set only after parsing succeeds, so Start can't upload a half-filled buffer.
            mIsOpenFile = true;
            //bin文件信息
            ShowBinInformation();
            //信息
            ShowBinFileMsg(mHexorBinFileInformation);
        }

        /// <summary>
        /// Writes a hex dump of 16 bytes per row: an 8-digit address, the bytes in hex, then an
        /// ASCII column after " ;   ".
        /// </summary>
        private void ShowBinFileMsg(HexorBinFileInformationBean hexorBinFileInformation)
        {
            UInt32 rowcount = 0, addrOffset = 0, i = 0;
            byte[] asciiBytes = new byte[2];
            string strDump = "";
            string tempStr = "";
            string tempAddrstr = "";
            string tempAsciiStr = "";
            string tempAsciiColumn = "";
            //地址,转换
            addrOffset = hexorBinFileInformation.uCodeFileStartAddr;
            // Uppercase hex padded to 8 digits, so a start address of 0x100 gives "00000100 :   ".
            tempAddrstr = String.Format("{0:X000}", addrOffset).PadLeft(8, '0') + " :   ";

            tempAsciiColumn = " ;   ";
            for (i = 0; i < hexorBinFileInformation.uCodeFileSize; i++)
            {
                // Each byte takes three characters, two hex digits and a space, which CreateBlank
                // relies on.
                tempStr = String.Format("{0:X000}", hexorBinFileInformation.cFileBuffer[i]).PadLeft(2, '0') + " ";
                //16进制转ascii
                if ((hexorBinFileInformation.cFileBuffer[i] >= 0x7f) || (hexorBinFileInformation.cFileBuffer[i] <= 0x1f))
                {
                    // Control bytes up to 0x1F and bytes from 0x7F up print as a dot, so the ASCII
                    // column keeps one character per byte.
                    tempAsciiStr = ".";
                }
                else
                {
                    asciiBytes[0] = hexorBinFileInformation.cFileBuffer[i];
                    asciiBytes[1] = 0;
                    tempAsciiStr = UnicodeEncoding.ASCII.GetString(asciiBytes, 0, 1);
                }
                tempAddrstr += tempStr;
                tempAsciiColumn += tempAsciiStr;

                // A row closes after every 16th byte or at the last byte, whichever comes first.
                if (((i + 1) % 16 == 0) || (i == (hexorBinFileInformation.uCodeFileSize - 1)))
                {
                    if (((i + 1) % 16) == 0)
                    {
                        strDump += tempAddrstr + tempAsciiColumn + "\r\n";
                        rowcount++;
                    }
                    else
                    {
                        // A short last row is padded so its ASCII column lines up: 20 bytes leave
                        // 4 in the last row, so 12 blank byte slots are added.
                        strDump += tempAddrstr + CreateBlank(16 - (int)(hexorBinFileInformation.uCodeFileSize % 16)) + tempAsciiColumn + "\r\n";
                        rowcount++;
                    }

                    // The next row's address is the start address plus the bytes shown so far,
                    // e.g. 0x100 + 16 gives 00000110.
                    tempAddrstr = String.Format("{0:X000}", (addrOffset + i + 1)).PadLeft(8, '0') + " :   ";

                    tempAsciiColumn = " ;   ";
                }
                // Runs once per byte, but strDump is empty except just after a row closes, so only
                // finished rows reach the box.
                AppendTextBin(strDump);
                strDump = "";
            }
        }

        /// <summary>
        /// Three spaces per missing byte, matching the width of one "XX " entry.
        /// </summary>
        private string CreateBlank(int num)
        {
            string str = "";
            for (int i = 0; i < num; i++)
            {
                str += "   ";
            }
            return str;
        }

        private delegate void DelegateAppendTextBin(string appendString);
        /// <summary>
        /// Marshals to the UI thread with a synchronous Invoke, so the worker waits until the text
        /// is appended.
        /// </summary>
        private void AppendTextBin(string appendString)
        {
            if (InvokeRequired)
            {
                DelegateAppendTextBin appendTextBin = new DelegateAppendTextBin(AppendTextBin);
                Invoke(appendTextBin, appendString);
            }
            else
            {
                mRichTextBin.AppendText(appendString);
            }
        }

        private delegate void DelegateShowBinInformation();
        /// <summary>
        /// Same marshalling as AppendTextBin; called by the loader thread after a file loads.
        /// </summary>
        private void ShowBinInformation()
        {
            if (InvokeRequired)
            {
                DelegateShowBinInformation showBinInformation = new DelegateShowBinInformation(ShowBinInformation);
                Invoke(showBinInformation);
            }
            else
            {
                // The size in K bytes as a decimal: 1536 bytes displays as "1.5 K byte".
                mTextFileSize.Text = (mHexorBinFileInformation.uCodeFileSize / 1024.0).ToString("0.###") + " K byte";
                mTextFileName.Text = mHexorBinFileInformation.filePath;
            }
        }

        /// <summary>
        /// Loads a raw binary: reject files over the cap, read the whole file into the shared
        /// buffer, then sum its bytes as the checksum.
        /// </summary>
        private bool GetBinFileAtribute(String filePath)
        {
            UInt32 readLength = 0;
            FileStream fileStream = null;
            // Reset first, so a refused file doesn't leave the previous file's size in place.
            mHexorBinFileInformation.uCodeFileCheckSum = 0;
            mHexorBinFileInformation.uCodeFileSize = 0;
            FileInfo info = null;
            try
            {
                info = new FileInfo(filePath);
            }
            catch (Exception e)
            {
                MessageBox.Show(MulitLanguages.MESSAGE_OPEN_FILE_FAILED);
                return false;
            }
            long size = info.Length;
            // Size is checked before reading, so an oversized file never touches the buffer.
            if (size > MAX_BIN_FILE_SIZE)
            {
                MessageBox.Show(MulitLanguages.MESSAGE_OPEN_FILE_FAILED);
                return false;
            }
            // A binary carries no address, so the dump starts at address 0.
            mHexorBinFileInformation.uCodeFileType = 0;
            mHexorBinFileInformation.uCodeFileStartAddr = 0;
            mHexorBinFileInformation.uCodeFileSize = (UInt32)size;
            mHexorBinFileInformation.cFileBuffer = mBinFileData;
            try
            {
                fileStream = new FileStream(filePath, FileMode.Open, FileAccess.Read);
                // A single Read of up to the cap, taken as the whole file.
                readLength = (UInt32)fileStream.Read(mBinFileData, 0, (int)MAX_BIN_FILE_SIZE);
                // An empty file reads 0 bytes and still loads, with size and checksum both 0.
                if (readLength != 0 && readLength != size) //read length differs from file size
                {
                    fileStream.Close();
                    MessageBox.Show(MulitLanguages.MESSAGE_OPEN_FILE_FAILED);
                    return false;
                }
            }
            catch (IOException e)
            {
                if (fileStream == null)
                {
                    MessageBox.Show(MulitLanguages.MESSAGE_OPEN_FILE_FAILED);
                    return false;
                }
                fileStream.Close();
            }
            //校验
            mHexorBinFileInformation.uCodeFileCheckSum = CheckSum(mBinFileData, 0, readLength);
            fileStream.Close();
            return true;
        }

        /// <summary>
        /// Two passes over an Intel HEX file: the first finds the address span, the second fills
        /// the buffer and checks each record's checksum.
        /// </summary>
        private bool ParseHexFiletoBin(String filePath)
        {
            String readLine = "";
            bool endFile = false, firstLine = true;
            int addrFlag = 0;
            UInt32 line_length = 0, load_offset = 0, rec_type = 0, exhead = 0,
                    count = 0, start = 0, end = 0, lineSize = 0;
            char[] charData = null;
            FileStream fileStream = new FileStream(filePath, FileMode.Open, FileAccess.Read);
            StreamReader streamReader = new StreamReader(fileStream, Encoding.Default);
            // First pass: track the lowest data address, the highest one and the length of the
            // record there, until the end record.
            while (!endFile)
            {
                readLine = streamReader.ReadLine();
                if (readLine == null)
                {
                    break;
                }
                charData = readLine.ToCharArray();
                // A line not starting with ':' stops the parse; before an end record this makes
                // the load fail.
                if (charData[0] != ':')
                {
                    break;
                }
                // Fixed field positions: ':' at 0, byte count at 1–2, address at 3–6, record type
                // at 7–8, data from 9.
                line_length = HexStringtoDec(charData, 1, 2);
                load_offset = HexStringtoDec(charData, 3, 4);
                rec_type = HexStringtoDec(charData, 7, 2);
                switch (rec_type)
                {
                    case 0:
                        if (addrFlag == 2)
                        {
                            // Type 2 base: segment times 16, so segment 0x1000 and address 0x0010
                            // give 0x10010.
                            load_offset = (exhead << 4) + load_offset;
                        }
                        if (addrFlag == 4)
                        {
                            // Type 4 base: upper 16 address bits, so 0x0800 and address 0x1000
                            // give 0x08001000.
                            load_offset = (exhead << 16) + load_offset;
                        }
                        // The first data record seeds both ends of the span.
                        if (firstLine)
                        {
                            firstLine = false;
                            start = load_offset;
                            end = load_offset;
                            lineSize = line_length;
                        }
                        if (load_offset < start)
                        {
                            start = load_offset;
                        }
                        // lineSize follows the record at the highest address, since that record
                        // sets where the image ends.
                        if (load_offset > end)
                        {
                            end = load_offset;
                            lineSize = line_length;
                        }
                        break;
                    // End-of-file record: stops the pass and marks the file complete.
                    case 1:
                        endFile = true;
                        break;
                    case 2:
                        addrFlag = 2;
                        exhead = HexStringtoDec(charData, 9, 4);
                        break;
                    case 4:
                        addrFlag = 4;
                        exhead = HexStringtoDec(charData, 9, 4);
                        break;
                    // Any other record type is skipped.
                    default:
                        break;
                }
            }
            // No end record before end of file or a stray line means failure.
            if (!endFile)
            {
                streamReader.Close();
                fileStream.Close();
                return false;
            }
            // With only an end record and no data, start, end and lineSize stay 0, so size is 0.
            mHexorBinFileInformation.uCodeFileType = 1;
            mHexorBinFileInformation.uCodeFileStartAddr = start;
            // Span from the lowest address to the end of the highest record. Records at 0x0000 and
            // 0x0FF0 of 16 bytes each give 0x1000 bytes. Gaps between records read 0xFF, the
            // erased-flash value.
            mHexorBinFileInformation.uCodeFileSize = (end - start + lineSize);
            mHexorBinFileInformation.cFileBuffer = mBinFileData;
            // Fills the span up to the cap, so bytes no record covers read 0xFF.
            for (count = 0; count < mHexorBinFileInformation.uCodeFileSize && count < MAX_BIN_FILE_SIZE; count++)
            {
                mBinFileData[count] = 0xFF;
            }
            //重新解析
            byte checkSum = 0, cCheck = 0, c = 0;
            UInt32 i = 0;
            int pos = 0;
            endFile = false;
            addrFlag = 0;
            exhead = 0;
            // Rewind for the second pass; DiscardBufferedData is needed because the reader still
            // holds buffered text from the end of the file.
            streamReader.BaseStream.Seek(0, SeekOrigin.Begin);
            streamReader.DiscardBufferedData();
            while (!endFile)
            {
                readLine = streamReader.ReadLine();
                if (readLine == null)
                {
                    break;
                }
                charData = readLine.ToCharArray();
                if (charData[0] != ':')
                {
                    break;
                }
                line_length = HexStringtoDec(charData, 1, 2);
                load_offset = HexStringtoDec(charData, 3, 4);
                rec_type = HexStringtoDec(charData, 7, 2);
                switch (rec_type)
                {
                    case 0:
                        // The record checksum covers the byte count, both bytes of the raw 16-bit
                        // address before any extension, the type, and then the data.
                        checkSum = (byte)((byte)line_length + (byte)(load_offset >> 8) + (byte)(load_offset)
                            + (byte)rec_type);

                        if (addrFlag == 2)
                        {
                            load_offset = (exhead << 4) + load_offset;
                        }
                        if (addrFlag == 4)
                        {
                            load_offset = (exhead << 16) + load_offset;
                        }
                        // Refuses records that would land past the buffer. An address below start
                        // wraps to a huge unsigned value, so it is refused too.
                        if (load_offset - start >= MAX_BIN_FILE_SIZE
                            || (load_offset - start + line_length) > MAX_BIN_FILE_SIZE)
                        {
                            streamReader.Close();
                            fileStream.Close();
                            return false;
                        }
                        c = 0;
                        count = line_length;
                        pos = 9;
                        for (i = 0; i < count; i++)
                        {
                            c = (byte)HexStringtoDec(charData, pos, 2);
                            // Each byte lands at its offset from the lowest address, so start maps
                            // to index 0.
                            mBinFileData[load_offset - start] = c;
                            checkSum += c;
                            load_offset++;
                            pos += 2;
                        }
                        // The record's last byte must equal the two's complement of the sum: for
                        // :0300300002337A1E the sum is 0xE2, and -0xE2 as a byte is 0x1E.
                        checkSum = (byte)(-checkSum);
                        cCheck = (byte)HexStringtoDec(charData, pos, 2);
                        if (cCheck != checkSum)
                        {
                            MessageBox.Show(MulitLanguages.MESSAGE_OPEN_FILE_FAILED);
                            streamReader.Close();
                            fileStream.Close();
                            return false;
                        }
                        break;
                    case 1:
                        endFile = true;
                        // Closing the reader also closes the FileStream under it.
                        streamReader.Close();
                        return true;
                    case 2:
                        addrFlag = 2;
                        exhead = HexStringtoDec(charData, 9, 4);
                        break;
                    case 4:
                        addrFlag = 4;
                        exhead = HexStringtoDec(charData, 9, 4);
                        break;
                    default:
                        break;
                }
            }
            if (!endFile)
            {
                streamReader.Close();
                fileStream.Close();
                return false;
            }
            fileStream.Close();
            streamReader.Close();
            return true;
        }

        /// <summary>
        /// Reads len characters from start and converts them with Utils.HexStringToByteArray, then
        /// folds the bytes big-endian: 0x12 and 0x34 give 0x1234.
        /// </summary>
        UInt32 HexStringtoDec(Char[] charData, int start, int len)
        {
            UInt32 value = 0;
            String hexString = "";
            int i;
            for (i = 0; i < len; i++)
            {
                hexString += charData[start + i];
            }
            byte[] bytes = Utils.HexStringToByteArray(hexString);
            value += bytes[0];
            if (bytes.Length > 1)
            {
                for (int j = 1; j < bytes.Length; j++)
                {
                    value <<= 8;
                    value += bytes[j];
                }
            }
            return value;
        }

        //computer check for bin file
        private UInt32 CheckSum(byte[] inputStream, UInt32 start, UInt32 length)
        {
            // A 32-bit sum of length bytes from start, so 0xFF and 0x01 give 0x100. It fills
            // uCodeFileCheckSum; the value sent to the device comes from CheckSumData instead.
            UInt32 i = 0;
            UInt32 result = 0;
            for (i = 0; i < length; i++)
            {
                result += inputStream[start + i];
            }
            return result;
        }

        /// <summary>
        /// Same plain byte sum as CheckSum, from index 0; a null array gives 0.
        /// </summary>
        private UInt32 CheckSumData(byte[] inputStream, UInt32 length)
        {
            UInt32 i = 0;
            UInt32 result = 0;
            if (inputStream == null)
            {
                return 0;
            }
            for (i = 0; i < length; i++)
            {
                result += inputStream[i];
            }
            return result;
        }

        /// <summary>
        /// Replaces the designer texts with the current language's strings.
        /// </summary>
        private void InitUI()
        {
            mBtnOpenFile.Text = MulitLanguages.BUTTON_OPEN_FILE;
            mBtnStart.Text = MulitLanguages.BUTTON_START;
            mLabFilePath.Text = MulitLanguages.LABEL_FILE_PATH;
            mLabFileSize.Text = MulitLanguages.LABEL_FILE_SIZE;
            mGroupFirmData.Text = MulitLanguages.GROUP_FIRM_DATA;

        }

        private void UpgradeForm_Load(object sender, EventArgs e)
        {
            this.Text = Resources.mStrSoftwareName;
            // Hidden until Start begins an upgrade.
            mProgressBar.Visible = false;
        }

        private void mBtnOpenFile_Click(object sender, EventArgs e)
        {
            OpenFileDialog fileDialog = new OpenFileDialog();
            fileDialog.Title = "Open Hex or Bin File";
            // The dialog filter only suggests types; the loader looks at the extension, and
            // anything other than hex loads as binary.
            fileDialog.Filter = "Bin Files (*.bin) | *.bin" + "|" + "Hex Files (*.hex) | *.hex" + "|" + "All Files (*.*) | *.*";
            if (fileDialog.ShowDialog() == DialogResult.OK)
            {
                // Parsing and dump building run off the UI thread; results come back through the
                // Invoke helpers.
                Thread thread = new Thread(OpenBinorHexFile);
                thread.Start(fileDialog.FileName);
            }
        }

        /// <summary>
        /// mIsUpgrading is set while the worker runs. Clicking while it is set clears it, and
        /// the worker returns at its next check between steps.
        /// </summary>
        private void mBtnStart_Click(object sender, EventArgs e)
        {
            // The same lock the worker takes before checking mIsUpgrading, so a Stop click and the
            // worker's check can't interleave.
            lock (mLockObject)
            {
                if (!mIsUpgrading)
                {
                    if (!mIsOpenFile)
                    {
                        MessageBox.Show(MulitLanguages.MESSAGE_PLEASE_OPEN_FILE);
                        return;
                    }
                    // Started before the flag is set, but the worker reads mIsUpgrading only under
                    // this lock, so it can't see the old false value.
                    Thread thread = new Thread(StartICPThread);
                    thread.Start();
                    mProgressBar.Visible = true;
                    mIsUpgrading = true;
                    mBtnStart.Text = MulitLanguages.BUTTON_STOP + " ...";
                    mBtnStart.ForeColor = System.Drawing.Color.Red;
                    // Blocks loading a new file into the shared buffer while it is being uploaded.
                    mBtnOpenFile.Enabled = false;
                }
                else
                {
                    // Only clears the flag; the worker keeps running until its next check, so a
                    // step already under way still finishes.
                    mIsUpgrading = false;
                    mBtnStart.Text = MulitLanguages.BUTTON_START;
                    mBtnStart.ForeColor = System.Drawing.Color.Black;
                    mProgressBar.Visible = false;
                    mBtnOpenFile.Enabled = true;
                }
            }
            ((ProgressBar)mProgressBar).Value = 0;
            ((ProgressBar)mProgressBar).Maximum = 100;
            ((ProgressBar)mProgressBar).Minimum = 0;
            mProgressBar.Text = "0%";
        }

        /// <summary>
        /// Whatever way UpgradeFirmware returns, StopAutoIcp then restores the buttons.
        /// </summary>
        private void StartICPThread()
        {
            UpgradeFirmware();
            StopAutoIcp();
        }

        /// <summary>
        /// Runs on the worker thread. Each step must return 0 to go on; any failure shows the
        /// failed message and returns, and the flag is checked under the lock between steps so Stop
        /// can end it.
        /// </summary>
        private void UpgradeFirmware()
        {
            int progress = 0, retryTimes = 3000, total = 0, ret;
            byte[] versionInfo = new byte[255];
            byte[] data = new byte[255];
            byte length = 0, prot = 0;
            // The results of these two calls aren't checked; the retry loop below decides whether
            // the link is up.
            ProtocoHelper.HostUsbExitCommunication();
            ProtocoHelper.HandShakeConnect(0x00, 0x02, ref prot);
            Thread.Sleep(1000);
            // Up to 3000 tries 200 ms apart, about ten minutes, ending early on success or when
            // Stop clears the flag.
            while (retryTimes > 0)
            {
                ret = ProtocoHelper.HostUsbInitCommunication();
                if (ret == 0)
                {
                    break;
                }
                lock (mLockObject)
                {
                    if (!mIsUpgrading)
                    {
                        return;
                    }
                }
                Thread.Sleep(200);
                retryTimes--;
            }
            // If every try fails, the method returns without a message.
            if (retryTimes > 0)
            {
                Thread.Sleep(200);
                // Progress marks: 1 after connect, 3 after the version read, 5 after erase, 5–95
                // during upload, 97 after the checksum check, 100 after the jump.
                progress = 1;
                UpdateProgressBar(progress);
                //get version
                ret = ProtocoHelper.HostGetBootloaderVersion(0x00, ref versionInfo[0], ref length, 255);
                if (ret != 0)
                {
                    WriteLogcat(MulitLanguages.MESSAGE_UPGRADE_FAILED, 1);
                    return;
                }
                else
                {
                    lock (mLockObject)
                    {
                        if (!mIsUpgrading)
                        {
                            return;
                        }
                    }
                    versionInfo[1] = 0;
                    progress = 3;
                    UpdateProgressBar(progress);
                    // The device is erased before any data is sent, so a failure from here on
                    // leaves it without a complete image.
                    ret = ProtocoHelper.HostEarseFlashApp(0x00);
                    if (ret != 0)
                    {
                        WriteLogcat(MulitLanguages.MESSAGE_UPGRADE_FAILED, 1);
                        return;
                    }
                    else
                    {
                        lock (mLockObject)
                        {
                            if (!mIsUpgrading)
                            {
                                return;
                            }
                        }
                        progress = 5;
                        UpdateProgressBar(progress);
                        Thread.Sleep(100);
                        // The image is sent in chunks of at most 48 bytes; 100 bytes go as 48, 48
                        // and 4.
                        int lenTemp = 0, maxLen = 48, len = (int)mHexorBinFileInformation.uCodeFileSize;
                        while (len > 0)
                        {
                            if (len >= maxLen)
                            {
                                lenTemp = maxLen;
                                len -= lenTemp;
                            }
                            else
                            {
                                lenTemp = len;
                                len = 0;
                            }
                            if (ret != 0)
                            {
                                WriteLogcat(MulitLanguages.MESSAGE_UPGRADE_FAILED, 1);
                                return;
                            }
                            else
                            {
                                int j = 0;
                                for (j = 0; j < lenTemp; j++)
                                {
                                    data[j] = mBinFileData[total + j];
                                }
                                // Device address is 0x3800 plus the offset into the image, so the
                                // second 48-byte chunk goes to 0x3830.
                                ret = ProtocoHelper.LoadingAppDataStream(0x00, 0x3800 + total, lenTemp, ref data[0], lenTemp);
                                if (ret != 0)
                                {
                                    WriteLogcat(MulitLanguages.MESSAGE_UPGRADE_FAILED, 1);
                                    return;
                                }
                            }
                            total += lenTemp;
                            // Upload maps onto 5–95: for a 4800-byte image, after 2400 bytes the
                            // bar shows 5 + 2400*90/4800 = 50.
                            progress = (int)(5 + (long)total * 90 / mHexorBinFileInformation.uCodeFileSize);
                            UpdateProgressBar(progress);
                            lock (mLockObject)
                            {
                                if (!mIsUpgrading)
                                {
                                    return;
                                }
                            }
                        }
                        // The device check value is a byte sum taken after XOR-ing each byte with
                        // 0x86, over the same size that was uploaded.
                        byte[] loadBinBuffCheckSum = new byte[mHexorBinFileInformation.uCodeFileSize + 512];
                        for (int i = 0; i < mHexorBinFileInformation.uCodeFileSize; i++)
                        {
                            loadBinBuffCheckSum[i] = (byte)(mBinFileData[i] ^ 0x86);
                        }
                        var checkSum = CheckSumData(loadBinBuffCheckSum, mHexorBinFileInformation.uCodeFileSize);
                        // Checked against the region starting at 0x3800, the same base the chunks
                        // were written to.
                        ret = ProtocoHelper.HostCheckBootloader(0x00, 0x3800, mHexorBinFileInformation.uCodeFileSize, checkSum);
                        if (ret != 0)
                        {
                            WriteLogcat(MulitLanguages.MESSAGE_UPGRADE_FAILED, 1);
                            return;
                        }
                        else
                        {
                            lock (mLockObject)
                            {
                                if (!mIsUpgrading)
                                {
                                    return;
                                }
                            }
                            progress = 97;
                            UpdateProgressBar(progress);
                            Thread.Sleep(100);
                            //发送跳转命令
                            ret = ProtocoHelper.HostBootJumpApp(0x00);
                            if (ret != 0)
                            {
                                WriteLogcat(MulitLanguages.MESSAGE_UPGRADE_FAILED, 1);
                                return;
                            }
                            else
                            {
                                // Only after the jump command succeeds is the link closed and
                                // success reported.
                                progress = 100;
                                UpdateProgressBar(progress);
                                WriteLogcat(MulitLanguages.MESSAGE_UPGRADE_COMPLETE, 1);
                                ProtocoHelper.HostUsbExitCommunication();
                            }
                        }
                    }
                }
            }
        }

        private delegate void StopAutoIcpDelegate();
        /// <summary>
        /// Called once the worker ends; on the UI thread it clears the flag and resets the buttons.
        /// The progress bar stays visible until the next Start or Stop click.
        /// </summary>
        private void StopAutoIcp()
        {
            if (InvokeRequired)
            {
                lock (mLockObject)
                {
                    // After the form closes, the worker skips marshalling onto it.
                    if (mIsClosing)
                    {
                        return;
                    }
                }
                StopAutoIcpDelegate stopAutoIcpDelegate = new StopAutoIcpDelegate(StopAutoIcp);
                Invoke(stopAutoIcpDelegate);
            }
            else
            {
                lock (mLockObject)
                {
                    // Cleared here so the next Start click starts a new upgrade instead of acting
                    // as Stop.
                    mIsUpgrading = false;
                    mBtnOpenFile.Enabled = true;
                    mBtnStart.Text = MulitLanguages.BUTTON_START;
                    mBtnStart.ForeColor = System.Drawing.Color.Black;
                }
            }
        }

        private delegate void DelegateUpdateProgressbar(int postion);
        /// <summary>
        /// Values stay within the 0–100 range that the Start click sets; ProgressBar.Value throws
        /// outside Minimum..Maximum.
        /// </summary>
        private void UpdateProgressBar(int postion)
        {
            if (InvokeRequired)
            {
                lock (mLockObject)
                {
                    if (mIsClosing)
                    {
                        return;
                    }
                }
                DelegateUpdateProgressbar progressbar = new DelegateUpdateProgressbar(UpdateProgressBar);
                Invoke(progressbar, postion);
            }
            else
            {
                ((ProgressBar)mProgressBar).Value = postion;
                // The text mirrors the value, e.g. 50 shows as "50%".
                mProgressBar.Text = postion + "%";

            }
        }

        private delegate void DelegateWriteLogat(string strLogcat, int flag);
        /// <summary>
        /// On the UI thread it shows a message box. Because Invoke is synchronous, the worker waits
        /// until the box is dismissed before it returns.
        /// </summary>
        private void WriteLogcat(String strLogcat, int flag)
        {
            if (InvokeRequired)
            {
                lock (mLockObject)
                {
                    if (mIsClosing)
                    {
                        return;
                    }
                }
                DelegateWriteLogat logat = new DelegateWriteLogat(WriteLogcat);
                Invoke(logat, strLogcat, flag);
            }
            else
            {
                MessageBox.Show(strLogcat);
            }
        }

        /// <summary>
        /// Clearing mIsUpgrading makes a running worker return at its next check, and mIsClosing
        /// stops its UI calls from marshalling onto this form.
        /// </summary>
        private void UpgradeForm_FormClosed(object sender, FormClosedEventArgs e)
        {
            lock (mLockObject)
            {
                mIsClosing = true;
                mIsUpgrading = false;
            }
        }
    }
}
