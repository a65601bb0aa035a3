/*
 * Holds the program's user-interface text as static strings filled from a JSON language file
 * picked by a saved setting. The static constructor builds built-in English and Chinese string
 * sets. It then reads LanguageSetting.json from the Languages folder under the application base,
 * creating the folder and an "en" setting file when they are absent. It maps the setting to a
 * language file name and calls GetLanguage, which writes a missing language file from the built-in
 * sets and then copies every string from it into the public fields. SetLanguage only rewrites the
 * setting file, so the fields change on the next process start, when the static constructor runs
 * again.
 */
using Newtonsoft.Json;
using Newtonsoft.Json.Linq;
using System;
using System.Linq;
using System.Text;
using 第三代915发卡器V2.Service;
using 第三代915发卡器V2.Util;

namespace 第三代915发卡器V2.Language
{
    /// <summary>
    /// Static holder for localized captions and messages. Any first access to a member runs the
    /// static constructor, so callers see fields that are already loaded, or left null when loading
    /// failed.
    /// </summary>
    class MulitLanguages
    {
        /// <summary>
        /// Folder for LanguageSetting.json and the language files. File names are appended directly
        /// with +, so this path must end with a separator, as the literal does, giving for example
        /// ApplicationBase + "Languages\\" + "LanguageCN.json".
        /// </summary>
        private static String mJsonFilePath = AppDomain.CurrentDomain.SetupInformation.ApplicationBase + "Languages\\";

        /// <summary>
        /// The static constructor overwrites this before any outside read. It ends up holding
        /// either the value read from the setting file, stored as is even when unrecognised, or
        /// null when loading failed.
        /// </summary>
        private static string mCurrentLanguageSetting = "en";

        /// <summary>
        /// Returns the raw setting string recorded at startup, not the name of the file that was
        /// loaded. For example, "fr" in the setting file loads English text, but this still returns
        /// "fr". SetLanguage does not change it.
        /// </summary>
        public static string GetCurrentLanguageSetting()
        {
            // Can be null if the static constructor caught an exception.
            return mCurrentLanguageSetting;
        }

        //reader read write
        public static String DEMO_NAME = null;
        /// <summary>
        /// Button captions. Each stays null until GetLanguage assigns it from its JSON key. If
        /// loading stops partway, the fields after the failing key keep their previous value.
        /// </summary>
        public static String BUTTON_CONNECT = null;
        public static String BUTTON_DISCONNECT = null;
        public static String BUTTON_READ_CONFIGURAION = null;
        public static String BUTTON_SAVE_CHANGES = null;
        public static String BUTTON_FACTORY_DEFAULT = null;
        public static String BUTTON_READ_EPC = null;
        public static String BUTTON_WRITE_EPC = null;
        public static String BUTTON_WRITE_USER = null;
        public static String BUTTON_READ_USER = null;
        public static String BUTTON_READ_TID = null;
        public static String BUTTON_REFRESH_EPC = null;
        public static String BUTTON_REFRESH_USER = null;

        /// <summary>
        /// Label captions, filled the same way from keys that mostly match the field name in
        /// PascalCase.
        /// </summary>
        public static String LABEL_POWER = null;
        public static String LABEL_FREQ = null;
        public static String LABEL_TO = null;
        public static String LABEL_STARTBYTE = null;
        public static String LABEL_OUTPUTLEN = null;
        public static String LABEL_LENGTH = null;
        public static String LABEL_OUTPUTFORMAT = null;
        public static String LABEL_PASSWORD = null;
        public static String LABEL_4BYTES = null;
        public static String LABEL_READEPCDATA = null;
        public static String LABEL_WRITEEPCDATA = null;
        public static String LABEL_HEXEPC = null;
        public static String LABEL_HEXUSER = null;
        public static String LABEL_READUSERDATA = null;
        public static String LABEL_WRITEUSERDATA = null;
        public static String LABEL_TIDDATA = null;
        public static String LABEL_DEMOVERSION = null;
        public static String LABEL_FIRMWRAEVERSION = null;

        /// <summary>
        /// Group box captions, read from keys spelled "Gruop...".
        /// </summary>
        public static String GROUP_CONNECTION = null;
        public static String GROUP_RFSETTINGS = null;
        public static String GROUP_INPUTPASSWORD = null;
        public static String GROUP_RWEPC = null;
        public static String GROUP_RWUSERAREA = null;
        public static String GROUP_READTID = null;

        /// <summary>
        /// Tab page captions.
        /// </summary>
        public static String TAB_PAGE_SETTING = null;
        public static String TAB_PAGE_RW = null;

        /// <summary>
        /// Menu captions, including the two developer-mode toggles.
        /// </summary>
        public static String RMENU_CONFIGURE = null;
        public static String RMENU_LANGUAGE = null;
        public static String RMENU_HELP = null;
        public static String RMENU_ABOUT = null;
        public static string RMENU_OPEN_DEVELOP_MODE = null;
        public static string RMENU_CLOSE_DEVELOP_MODE = null;

        /// <summary>
        /// Captions for the language selection UI.
        /// </summary>
        public static String LANGUAGE_TITLE = null;
        public static String LANGUAGE_LABEL = null;
        public static String LANGUAGE_OTHER = null;

        /// <summary>
        /// Message-box texts. Several fields read keys whose names differ from the field, so the
        /// mapping in GetLanguage is the reference, not the field name.
        /// </summary>
        public static String MESSAGE_SAVED = null;
        public static String MESSAGE_SUCCESS = null;
        public static String MESSAGE_CONNECT_FAIL = null;
        public static String MESSAGE_DISCONNECTED = null;
        public static String MESSAGE_CONNECT_SUCCESFUL = null;
        public static String MESSAGE_FREQ_ERROR = null;
        public static String MESSAGE_READ_TIME_PARAMETER_ERROR = null;
        public static String MESSAGE_OUTPUT_TIME_PARAMETER_ERROR = null;
        public static String MESSAGE_DELETE = null;
        public static String MESSAGE_SAVE_FAILED = null;
        public static String MESSAGE_READCARD_DELAYTIME_ERROR = null;
        public static String MESSAGE_CONFIGURATION_ERROR = null;
        public static String MESSAGE_READ_TAG_ERROR = null;
        public static string MESSAGE_READ_CONFIGURATION_OK = null;
        public static string MESSAGE_UNKNOW_LANGUAGE_NOSET = null;
        public static string MESSAGE_CHANGE_LANGUAGE_TIPS = null;
        public static string MESSAGE_DEVICE_NO_CONNECTED = null;
        public static string MESSAGE_NOT_FOUND_DEVICE = null;
        public static string MESSAGE_DATA_ERROR = null;
        public static string MESSAGE_LENGTH_ERROR = null;
        public static string MESSAGE_WRITE_SUCCESS = null;
        public static string MESSAGE_READ_SUCCESS = null;
        public static string MESSAGE_WRITE_FAILED = null;
        public static string MESSAGE_READ_FAILED = null;
        public static string MESSAGE_FACTORY_DEFAULT_SUCCESS = null;
        public static string MESSAGE_FACTORY_DEFAULT_FAILED = null;
        public static string MESSAGE_PLEASE_OPEN_DEVELOP_MODE = null;
        public static string MESSAGE_OPEN_OR_CLOSE_DEVELOP_MODE_NEED_TO_RECONNECT = null;
        public static string MESSAGE_OPEN_FILE_FAILED = null;
        public static string MESSAGE_UPGRADE_FAILED = null;
        public static string MESSAGE_UPGRADE_COMPLETE = null;
        public static string MESSAGE_PLEASE_OPEN_FILE = null;

        /// <summary>
        /// 读写器升级
        /// </summary>
        public static string BUTTON_OPEN_FILE = null;
        /// <summary>
        /// Filled at the end of GetLanguage, after all the message strings.
        /// </summary>
        public static string BUTTON_START = null;
        public static string BUTTON_STOP = null;
        public static string LABEL_FILE_SIZE = null;
        public static string LABEL_FILE_PATH = null;
        public static string GROUP_FIRM_DATA = null;
        public static string RBUTTON_UPGRADE = null;
        public static string MESSAGE_FREQ_ERROR_QUANTITY = null;

        /// <summary>
        /// Built-in English set. It is only used to write LanguageEN.json, LanguageOther.json or
        /// any other unknown file name when that file does not exist yet. The public fields are
        /// never read from it directly.
        /// </summary>
        private static Languages LanguageEn;
        /// <summary>
        /// Built-in Chinese set. It is only used to write LanguageCN.json when that file is
        /// missing.
        /// </summary>
        private static Languages LanguageCn;

        /// <summary>
        /// Runs once per AppDomain before the first member access. Both default sets are built
        /// before anything is read, because GetLanguage may need them to write a missing language
        /// file.
        /// </summary>
        static MulitLanguages()
        {
            // Each property set here becomes a key in the seeded JSON file that GetLanguage reads
            // back. A new string needs a property set in both sets, a public field, and a matching
            // read line in GetLanguage.
            LanguageEn = new Languages();

            LanguageEn.DemoName = "UHF Card Issuer";

            LanguageEn.ButtonConnect = "Connect";
            LanguageEn.ButtonDisConnect = "DisConnect";
            LanguageEn.ButtonReadConfiguraion = "Read Configuration";
            LanguageEn.ButtonSaveChanges = "Save Changes";
            LanguageEn.ButtonFactoryDefault = "Factory Default";
            LanguageEn.ButtonReadEPC = "Read EPC";
            LanguageEn.ButtonWriteEPC = "Write EPC";
            LanguageEn.ButtonWriteUser = "Write User";
            LanguageEn.ButtonReadUser = "Read User";
            LanguageEn.ButtonReadTID = "Read TID";
            LanguageEn.ButtonRefreshEPC = "Refresh";
            LanguageEn.ButtonRefreshUser = "Refresh";

            LanguageEn.LabelPower = "Power";
            LanguageEn.LabelFreq = "Freq";
            LanguageEn.LabelTo = "to";
            LanguageEn.LabelStartByte = "Start Bytes";
            LanguageEn.LabelOutputLen = "OutputLen";
            LanguageEn.LabelLength = "Length";
            LanguageEn.LabelOutputFormat = "Output Format";
            LanguageEn.LabelPassword = "Password";
            LanguageEn.Label4Bytes = "(4 bytes)";
            LanguageEn.LabelReadEpcData = "Read EPC Data";
            LanguageEn.LabelWriteEpcData = "Write EPC Data";
            LanguageEn.LabelHexEPC = "(HexDecimal)";
            LanguageEn.LabelHexUser = "(HexDecimal)";
            LanguageEn.LabelReadUserData = "Read User Data";
            LanguageEn.LabelWriteUserData = "Write User Data";
            LanguageEn.LabelTIDData = "TID Data";
            LanguageEn.LabelDemoVersion = "Demo Version:";
            LanguageEn.LabelFirmwareVersion = "Firmware Version:";

            LanguageEn.GruopConnection = "Reader Connection";
            LanguageEn.GruopRFSettings = "RF Settings";
            LanguageEn.GruopInputPassword = "Input Password";
            LanguageEn.GruopRWEPC = "Read & Write EPC Area  ";
            LanguageEn.GruopRWUserArea = "Read & Write User Area";
            LanguageEn.GruopReadTID = "Read TID";

            LanguageEn.TabPageSetting = "Settings";
            LanguageEn.TabPageRW = "Read && Write";

            LanguageEn.RMenuConfigue = "Configure";
            LanguageEn.RMenuLanguage = "Language Settings";

            LanguageEn.RMenuHelp = "Help";
            LanguageEn.RMenuAbout = "About";
            LanguageEn.RMenuOpenDevelopMode = "Open Developer Mode";
            LanguageEn.RMenuCloseDevelopMode = "Close Developer Mode";


            LanguageEn.LanguageTile = "Select Language";
            LanguageEn.LanguageLabel = "Language";
            LanguageEn.LanguageOther = "Other";

            LanguageEn.MessageSave = "Saved!";
            LanguageEn.MessageSuccess = "Success!";
            LanguageEn.MessageConnectFail = "Connection Fail!";
            LanguageEn.MessageDisconnect = "Disconnected!";
            LanguageEn.MessageConnectSuccess = "Connect Successful!";
            LanguageEn.MessageFreqError = "Freq Error!";
            LanguageEn.MessageSaveFailed = "Save Failed!";
            LanguageEn.MessageConfigurationError = "Read Configuration Error!";
            LanguageEn.MessageReadConfigurationOK = "Read Configuration OK!";

            LanguageEn.MessageUnknowLanguageNoSet = "Unable to set unknown language!";
            LanguageEn.MessageChageLanguageTips = "Change the language need to restarting the software. Do you need to change it?";
            LanguageEn.MessageDeviceNoConnected = "Device Not Connect!";
            LanguageEn.MessageNotFoundDevice = "Not Found Device!";
            LanguageEn.MessageDataError = "Please Input HexDecimal Data！";
            LanguageEn.MessageDataLengthError = "Data Length Error!";

            LanguageEn.MessageWriteSuccess = "Write Success!";
            LanguageEn.MessageReadSuccess = "Read Success!";
            LanguageEn.MessageWriteFailed = "Write Failed!";
            LanguageEn.MessageReadFailed = "Read Failed!";

            LanguageEn.MessageFactoryDefaultSuccess = "Factory Default Success!";
            LanguageEn.MessageFactoryDefaultFailed = "Factory Default Failed!";

            LanguageEn.MessagePleaseOpenDevelopMode = "Output Format Parameters Error, Please Open Develop Mode!";
            LanguageEn.MessageOpenOrCloseDevelopModeNeedToReconnect = "Open Or Close Develop Mode Need to ReConnect Device!";

            LanguageEn.MessageOpenFileFailed = "Open file failed!";
            LanguageEn.MessageUpgradeFailed = "Upgrade rader failed!";
            LanguageEn.MessageUpgradeComplete = "Upgrade reader complete!";
            LanguageEn.MessagePleaseOpenFile = "Please open bin file!";

            LanguageEn.MessageFreqErrorQuantity = "The number of frequency points ranges from 0-8!";

            LanguageEn.ButtonOpenFile = "Open File";
            LanguageEn.ButtonStop = "Stop";
            LanguageEn.ButtonStart = "Start";
            LanguageEn.LabelFilePath = "File Path";
            LanguageEn.LabelFileSize = "File Size";
            LanguageEn.GroupFirmData = "Firmware Data";
            LanguageEn.RButtonUpgrade = "Upgrade Reader";

            // Chinese defaults. DemoName stays in English in both sets.
            LanguageCn = new Languages();

            LanguageCn.DemoName = "UHF Card Issuer";

            LanguageCn.ButtonConnect = "连接";
            LanguageCn.ButtonDisConnect = "断开连接";
            LanguageCn.ButtonReadConfiguraion = "读取配置";
            LanguageCn.ButtonSaveChanges = "保存设置";
            LanguageCn.ButtonFactoryDefault = "恢复出厂设置";
            LanguageCn.ButtonReadEPC = "读EPC";
            LanguageCn.ButtonWriteEPC = "写EPC";
            LanguageCn.ButtonWriteUser = "写User区";
            LanguageCn.ButtonReadUser = "读User区";
            LanguageCn.ButtonReadTID = "读TID区";
            LanguageCn.ButtonRefreshEPC = "刷新";
            LanguageCn.ButtonRefreshUser = "刷新";

            LanguageCn.LabelPower = "功率";
            LanguageCn.LabelFreq = "频率";
            LanguageCn.LabelTo = "至";
            LanguageCn.LabelStartByte = "起始字节";
            LanguageCn.LabelOutputLen = "输出长度";
            LanguageCn.LabelLength = "长度";
            LanguageCn.LabelOutputFormat = "输出格式";
            LanguageCn.LabelPassword = "密码";
            LanguageCn.Label4Bytes = "(4 字节)";
            LanguageCn.LabelReadEpcData = "读EPC数据";
            LanguageCn.LabelWriteEpcData = "写EPC数据";
            LanguageCn.LabelHexEPC = "(16进制)";
            LanguageCn.LabelHexUser = "(16进制)";
            LanguageCn.LabelReadUserData = "读User区数据";
            LanguageCn.LabelWriteUserData = "写User区数据";
            LanguageCn.LabelTIDData = "TID 数据";
            LanguageCn.LabelDemoVersion = "Demo 版本:";
            LanguageCn.LabelFirmwareVersion = "固件版本:";

            LanguageCn.GruopConnection = "连接设备";
            LanguageCn.GruopRFSettings = "射频参数设置";
            LanguageCn.GruopInputPassword = "输入密码";
            LanguageCn.GruopRWEPC = "读 & 写 EPC 区  ";
            LanguageCn.GruopRWUserArea = "读 & 写 User 区";
            LanguageCn.GruopReadTID = "读 TID";

            LanguageCn.TabPageSetting = "参数设置";
            LanguageCn.TabPageRW = "读 && 写";

            LanguageCn.RMenuConfigue = "配置";
            LanguageCn.RMenuLanguage = "语言设置";

            LanguageCn.RMenuHelp = "帮助";
            LanguageCn.RMenuAbout = "关于";
            LanguageCn.RMenuOpenDevelopMode = "打开开发者模式";
            LanguageCn.RMenuCloseDevelopMode = "关闭开发者模式";

            LanguageCn.LanguageTile = "选择语言";
            LanguageCn.LanguageLabel = "语言";
            LanguageCn.LanguageOther = "其他";

            LanguageCn.MessageSave = "保存设置成功!";
            LanguageCn.MessageSuccess = "成功!";
            LanguageCn.MessageConnectFail = "连接失败!";
            LanguageCn.MessageDisconnect = "断开成功!";
            LanguageCn.MessageConnectSuccess = "连接成功!";
            LanguageCn.MessageFreqError = "频率错误!";
            LanguageCn.MessageSaveFailed = "保存设置失败!";
            LanguageCn.MessageConfigurationError = "读取配置失败!";
            LanguageCn.MessageReadConfigurationOK = "读取配置成功!";

            LanguageCn.MessageUnknowLanguageNoSet = "不能设置未知语言!";
            LanguageCn.MessageChageLanguageTips = "切换语言需要重新启动软件，是否需要更改?";
            LanguageCn.MessageDeviceNoConnected = "设备未连接!";
            LanguageCn.MessageNotFoundDevice = "未发现设备!";
            LanguageCn.MessageDataError = "输入错误，请输入16进制数据！";
            LanguageCn.MessageDataLengthError = "数据长度错误!";

            LanguageCn.MessageWriteSuccess = "写成功!";
            LanguageCn.MessageReadSuccess = "读成功!";
            LanguageCn.MessageWriteFailed = "写失败!";
            LanguageCn.MessageReadFailed = "读失败！";

            LanguageCn.MessageFactoryDefaultSuccess = "恢复出厂设置成功!";
            LanguageCn.MessageFactoryDefaultFailed = "恢复出厂设置失败!";
            LanguageCn.MessagePleaseOpenDevelopMode = "输出格式参数错误，请打开开发者模式!";
            LanguageCn.MessageOpenOrCloseDevelopModeNeedToReconnect = "打开或关闭开发者模式需要重新连接设备!";

            LanguageCn.MessageOpenFileFailed = "打开文件失败!";
            LanguageCn.MessageUpgradeFailed = "升级失败!";
            LanguageCn.MessageUpgradeComplete = "升级完成!";
            LanguageCn.MessagePleaseOpenFile = "请打开bin文件!";

            LanguageCn.ButtonOpenFile = "打开文件";
            LanguageCn.ButtonStop = "停止";
            LanguageCn.ButtonStart = "开始";
            LanguageCn.LabelFilePath = "文件路径";
            LanguageCn.LabelFileSize = "文件大小";
            LanguageCn.GroupFirmData = "固件数据";
            LanguageCn.RButtonUpgrade = "升级读卡器";

            LanguageCn.MessageFreqErrorQuantity = "频点数量范围为0 - 8!";

            // Errors are logged here instead of thrown, because an exception escaping a static
            // constructor surfaces as TypeInitializationException and makes the whole type
            // unusable for the rest of the process.
            try
            {
                // Must run before GetLanguage, because it creates the Languages folder.
                // GetLanguage writes seed files into that folder without creating it.
                LanguageSetting languageSetting = GetLanguageSettings();

                // Compared case-sensitively, so "EN" or "Cn" fall through to the default branch.
                switch (languageSetting.languageSetting)
                {
                    case "en":
                        GetLanguage("LanguageEN.json");
                        break;
                    case "cn":
                        GetLanguage("LanguageCN.json");
                        break;

                    // LanguageOther.json is seeded with the English strings on first use, giving a
                    // complete file that can be translated in place.
                    case "other":
                        GetLanguage("LanguageOther.json");
                        break;
                    // Any unrecognised value loads English. The unrecognised value itself is still
                    // recorded below.
                    default:
                        GetLanguage("LanguageEN.json");
                        break;
                }
                
                // Assigned only after GetLanguage returns. If loading throws, control jumps to the
                // catch, and the field ends up null rather than naming a language that was not
                // applied.
                mCurrentLanguageSetting = languageSetting.languageSetting;
            }
            catch (Exception e)
            {
                // Fields assigned before the failing step keep their values, and the rest stay
                // null. Callers must tolerate null captions after a failed start.
                LogcatService.WriteLogcat(e);

                // Null tells GetCurrentLanguageSetting callers that startup loading failed.
                mCurrentLanguageSetting = null;
            }
        }

        /// <summary>
        /// Copies every string from the named JSON file in the Languages folder into the public
        /// fields, overwriting earlier values. If the file is missing, it first writes a seed file
        /// built from the matching default set. It expects the folder to exist already, which the
        /// static constructor ensures through GetLanguageSettings.
        /// </summary>
        public static void GetLanguage(String jsonName)
        {
            try
            {
                // An existing file is never overwritten, so edits to it survive restarts.
                if (!JsonUtils.IsExists(mJsonFilePath + jsonName))
                {
                    // Only "LanguageCN.json" is seeded with Chinese. "LanguageEN.json",
                    // "LanguageOther.json" and any other name all get English content, so an
                    // unknown file name still produces a complete file instead of failing on
                    // missing keys.
                    switch (jsonName)
                    {
                        case "LanguageEN.json":
                            JsonUtils.WriteJsonFile(JsonUtils.DoMainToJson(LanguageEn), mJsonFilePath + jsonName);
                            break;

                        case "LanguageCN.json":
                            JsonUtils.WriteJsonFile(JsonUtils.DoMainToJson(LanguageCn), mJsonFilePath + jsonName);
                            break;

                        case "LanguageOther.json":
                            JsonUtils.WriteJsonFile(JsonUtils.DoMainToJson(LanguageEn), mJsonFilePath + jsonName);
                            break;

                        default:
                            JsonUtils.WriteJsonFile(JsonUtils.DoMainToJson(LanguageEn), mJsonFilePath + jsonName);
                            break;
                    }
                }

                // The file is decoded with Encoding.Default and parsed once into a JObject. All
                // fields are then filled from that in-memory object.
                using (System.IO.StreamReader sr = new System.IO.StreamReader(mJsonFilePath + jsonName, System.Text.Encoding.Default))
                using (JsonTextReader reader = new JsonTextReader(sr))
                {
                    // The root must be a JSON object. An array or other root makes this cast throw
                    // InvalidCastException, which reaches the caller.
                    JObject o = (JObject)JToken.ReadFrom(reader);

                    // A key absent from the file makes the JObject indexer return null, so
                    // ToString throws NullReferenceException. Assignment stops at that key,
                    // leaving later fields unchanged. A non-string value is rendered by ToString,
                    // so a number 5 becomes "5".
                    DEMO_NAME = o["DemoName"].ToString();
                    BUTTON_CONNECT = o["ButtonConnect"].ToString();
                    BUTTON_DISCONNECT = o["ButtonDisConnect"].ToString();
                    BUTTON_READ_CONFIGURAION = o["ButtonReadConfiguraion"].ToString();
                    BUTTON_SAVE_CHANGES = o["ButtonSaveChanges"].ToString();
                    BUTTON_FACTORY_DEFAULT = o["ButtonFactoryDefault"].ToString();
                    BUTTON_READ_EPC = o["ButtonReadEPC"].ToString();
                    BUTTON_WRITE_EPC = o["ButtonWriteEPC"].ToString();
                    BUTTON_WRITE_USER = o["ButtonWriteUser"].ToString();
                    BUTTON_READ_USER = o["ButtonReadUser"].ToString();
                    BUTTON_READ_TID = o["ButtonReadTID"].ToString();
                    BUTTON_REFRESH_EPC = o["ButtonRefreshEPC"].ToString();
                    BUTTON_REFRESH_USER = o["ButtonRefreshUser"].ToString();
                    LABEL_POWER = o["LabelPower"].ToString();
                    LABEL_FREQ = o["LabelFreq"].ToString();
                    LABEL_TO = o["LabelTo"].ToString();
                    LABEL_STARTBYTE = o["LabelStartByte"].ToString();
                    LABEL_OUTPUTLEN = o["LabelOutputLen"].ToString();
                    LABEL_LENGTH = o["LabelLength"].ToString();
                    LABEL_OUTPUTFORMAT = o["LabelOutputFormat"].ToString();
                    LABEL_PASSWORD = o["LabelPassword"].ToString();
                    LABEL_4BYTES = o["Label4Bytes"].ToString();
                    LABEL_READEPCDATA = o["LabelReadEpcData"].ToString();
                    LABEL_WRITEEPCDATA = o["LabelWriteEpcData"].ToString();
                    LABEL_HEXEPC = o["LabelHexEPC"].ToString();
                    LABEL_HEXUSER = o["LabelHexUser"].ToString();
                    LABEL_READUSERDATA = o["LabelReadUserData"].ToString();
                    LABEL_WRITEUSERDATA = o["LabelWriteUserData"].ToString();
                    LABEL_TIDDATA = o["LabelTIDData"].ToString();
                    LABEL_DEMOVERSION = o["LabelDemoVersion"].ToString();
                    LABEL_FIRMWRAEVERSION = o["LabelFirmwareVersion"].ToString();

                    // The keys are spelled "Gruop...", and the JSON file must use exactly this
                    // spelling.
                    GROUP_CONNECTION = o["GruopConnection"].ToString();
                    GROUP_RFSETTINGS = o["GruopRFSettings"].ToString();
                    GROUP_INPUTPASSWORD = o["GruopInputPassword"].ToString();
                    GROUP_RWEPC = o["GruopRWEPC"].ToString();
                    GROUP_RWUSERAREA = o["GruopRWUserArea"].ToString();
                    GROUP_READTID = o["GruopReadTID"].ToString();

                    TAB_PAGE_SETTING = o["TabPageSetting"].ToString();
                    TAB_PAGE_RW = o["TabPageRW"].ToString();

                    // The key is "RMenuConfigue", not "RMenuConfigure".
                    RMENU_CONFIGURE = o["RMenuConfigue"].ToString();
                    RMENU_LANGUAGE = o["RMenuLanguage"].ToString();

                    RMENU_HELP = o["RMenuHelp"].ToString();
                    RMENU_ABOUT = o["RMenuAbout"].ToString();
                    RMENU_OPEN_DEVELOP_MODE = o["RMenuOpenDevelopMode"].ToString();
                    RMENU_CLOSE_DEVELOP_MODE = o["RMenuCloseDevelopMode"].ToString();


                    // LANGUAGE_TITLE is read from the key "LanguageTile".
                    LANGUAGE_TITLE = o["LanguageTile"].ToString();
                    LANGUAGE_LABEL = o["LanguageLabel"].ToString();
                    LANGUAGE_OTHER = o["LanguageOther"].ToString();

                    // Field and key names differ here: MESSAGE_SAVED reads "MessageSave",
                    // MESSAGE_DISCONNECTED reads "MessageDisconnect", and
                    // MESSAGE_CONNECT_SUCCESFUL reads "MessageConnectSuccess".
                    MESSAGE_SAVED = o["MessageSave"].ToString();
                    MESSAGE_SUCCESS = o["MessageSuccess"].ToString();
                    MESSAGE_CONNECT_FAIL = o["MessageConnectFail"].ToString();
                    MESSAGE_DISCONNECTED = o["MessageDisconnect"].ToString();
                    MESSAGE_CONNECT_SUCCESFUL = o["MessageConnectSuccess"].ToString();
                    MESSAGE_FREQ_ERROR = o["MessageFreqError"].ToString();
                    MESSAGE_SAVE_FAILED = o["MessageSaveFailed"].ToString();
                    MESSAGE_CONFIGURATION_ERROR = o["MessageConfigurationError"].ToString();
                    MESSAGE_READ_CONFIGURATION_OK = o["MessageReadConfigurationOK"].ToString();

                    // The key names keep the spellings "Unknow" and "Chage", which the file must
                    // match.
                    MESSAGE_UNKNOW_LANGUAGE_NOSET = o["MessageUnknowLanguageNoSet"].ToString();
                    MESSAGE_CHANGE_LANGUAGE_TIPS = o["MessageChageLanguageTips"].ToString();
                    MESSAGE_DEVICE_NO_CONNECTED = o["MessageDeviceNoConnected"].ToString();
                    MESSAGE_NOT_FOUND_DEVICE = o["MessageNotFoundDevice"].ToString();
                    MESSAGE_DATA_ERROR = o["MessageDataError"].ToString();
                    // MESSAGE_LENGTH_ERROR comes from "MessageDataLengthError", not from a key
                    // named after the field.
                    MESSAGE_LENGTH_ERROR = o["MessageDataLengthError"].ToString();

                    MESSAGE_WRITE_SUCCESS = o["MessageWriteSuccess"].ToString();
                    MESSAGE_READ_SUCCESS = o["MessageReadSuccess"].ToString();
                    MESSAGE_WRITE_FAILED = o["MessageWriteFailed"].ToString();
                    MESSAGE_READ_FAILED = o["MessageReadFailed"].ToString();

                    MESSAGE_FACTORY_DEFAULT_SUCCESS = o["MessageFactoryDefaultSuccess"].ToString();
                    MESSAGE_FACTORY_DEFAULT_FAILED = o["MessageFactoryDefaultFailed"].ToString();

                    MESSAGE_PLEASE_OPEN_DEVELOP_MODE = o["MessagePleaseOpenDevelopMode"].ToString();
                    MESSAGE_OPEN_OR_CLOSE_DEVELOP_MODE_NEED_TO_RECONNECT = o["MessageOpenOrCloseDevelopModeNeedToReconnect"].ToString();

                    MESSAGE_OPEN_FILE_FAILED = o["MessageOpenFileFailed"].ToString();
                    MESSAGE_UPGRADE_FAILED = o["MessageUpgradeFailed"].ToString();
                    MESSAGE_UPGRADE_COMPLETE = o["MessageUpgradeComplete"].ToString();
                    MESSAGE_PLEASE_OPEN_FILE = o["MessagePleaseOpenFile"].ToString();

                    // Strings for the firmware upgrade UI, read last apart from the
                    // frequency-count message.
                    BUTTON_OPEN_FILE = o["ButtonOpenFile"].ToString();
                    BUTTON_START = o["ButtonStart"].ToString();
                    BUTTON_STOP = o["ButtonStop"].ToString();
                    LABEL_FILE_SIZE = o["LabelFileSize"].ToString();
                    LABEL_FILE_PATH = o["LabelFilePath"].ToString();
                    GROUP_FIRM_DATA = o["GroupFirmData"].ToString();
                    RBUTTON_UPGRADE = o["RButtonUpgrade"].ToString();

                    MESSAGE_FREQ_ERROR_QUANTITY = o["MessageFreqErrorQuantity"].ToString();
                }
                
            }
            catch (Exception e)
            {
                // Passes the failure up. When called from the static constructor, it is logged
                // there and the current setting becomes null.
                throw e;
            }
        }
        
        /// <summary>
        /// 读取语言文件配置
        /// </summary>
        /// <returns></returns>
        public static LanguageSetting GetLanguageSettings()
        {
            // Returns a LanguageSetting with only languageSetting filled in. The remark stored in
            // the file is not read back. On first run, it creates the Languages folder and a
            // default setting file, so the read below always has a file to open.
            try
            {
                // Only a missing file triggers the default. An existing file with other content is
                // read as is.
                if (!JsonUtils.IsExists(mJsonFilePath + "LanguageSetting.json"))
                {
                    // The folder is created here for the whole class, since GetLanguage later
                    // writes into it without checking.
                    if (!System.IO.Directory.Exists(mJsonFilePath))
                    {
                        System.IO.Directory.CreateDirectory(mJsonFilePath);
                    }

                    //创建英语
                    CreateDefaultLanguageSettingJsonFile(mJsonFilePath + "LanguageSetting.json");
                }

                // Read with the same Encoding.Default decoding that GetLanguage uses.
                using (System.IO.StreamReader sr = new System.IO.StreamReader(mJsonFilePath + "LanguageSetting.json", System.Text.Encoding.Default))
                using (JsonTextReader reader = new JsonTextReader(sr))
                {
                    // As in GetLanguage, a root that is not a JSON object throws on this cast.
                    JObject o = (JObject)JToken.ReadFrom(reader);

                    LanguageSetting languageSetting = new LanguageSetting();
                    // A file without a "languageSetting" key makes the indexer return null, and
                    // ToString then throws NullReferenceException.
                    languageSetting.languageSetting = o["languageSetting"].ToString();

                    return languageSetting;
                }
            }
            catch (Exception e)
            {
                throw e;
            }
        }

        /// <summary>
        /// Writes the first-run setting file. The remark lists the values the static constructor
        /// recognises, and languageSetting is "en", so a new install starts in English.
        /// </summary>
        private static void CreateDefaultLanguageSettingJsonFile(String path)
        {
            LanguageSetting languageSetting = new LanguageSetting();
            // The remark is informational for people editing the file. No code path reads it.
            languageSetting.remark = "English = en, Chinese = cn, Other language = other";
            languageSetting.languageSetting = "en";

            JsonUtils.WriteJsonFile(JsonUtils.DoMainToJson(languageSetting), path);
        }

        /// <summary>
        /// Saves lgset as the setting for the next start. It does not reload the public fields or
        /// change mCurrentLanguageSetting. The value is not checked, so "fr" is stored and later
        /// loads English through the default branch.
        /// </summary>
        public static void SetLanguage(string lgset)
        {
            try
            {
                // Recreates the folder if it is absent, so the write below does not fail on a
                // missing directory.
                if (!System.IO.Directory.Exists(mJsonFilePath))
                {
                    System.IO.Directory.CreateDirectory(mJsonFilePath);
                }

                // Uses the same remark as the default file, so the file keeps its hint for manual
                // editing.
                LanguageSetting languageSetting = new LanguageSetting();
                languageSetting.remark = "English = en, Chinese = cn, Other language = other";
                languageSetting.languageSetting = lgset;

                // Replaces the whole setting file. Any other content in it is lost.
                JsonUtils.WriteJsonFile(JsonUtils.DoMainToJson(languageSetting), mJsonFilePath + "LanguageSetting.json");
            }
            catch (Exception e)
            {
                // Passes the failure to the caller. Nothing here catches it for logging.
                throw e;
            }
        }
    }
}
