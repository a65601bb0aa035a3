/*
 * Carries one string per text of one language and has no behavior of its own. Renaming a property
 * renames its key, so language files already on disk stop filling it.
 */
using System;

namespace 第三代915发卡器V2.Language
{
    /// <summary>
    /// One language's texts. Serialized, the property names are the keys of a language file.
    /// </summary>
    class Languages
    {
        /// <summary>
        /// Adding a property adds a key only to files written from then on. An existing file is
        /// read as it stands and not rewritten, so it lacks the new key.
        /// </summary>
        public String DemoName { get; set; }
        public String ButtonConnect { get; set; }
        public String ButtonDisConnect { get; set; }
        /// <summary>
        /// A file fills this property only with the key spelled exactly ButtonReadConfiguraion.
        /// </summary>
        public String ButtonReadConfiguraion { get; set; }
        public String ButtonSaveChanges { get; set; }
        public String ButtonFactoryDefault { get; set; }
        public String ButtonReadEPC { get; set; }
        public String ButtonWriteEPC { get; set; }
        public String ButtonWriteUser { get; set; }
        public String ButtonReadUser { get; set; }
        public String ButtonReadTID { get; set; }
        public String ButtonRefreshEPC { get; set; }
        public String ButtonRefreshUser { get; set; }
        public String LabelPower { get; set; }
        public String LabelFreq { get; set; }
        public String LabelTo { get; set; }
        public String LabelStartByte { get; set; }
        public String LabelOutputLen { get; set; }
        public String LabelLength { get; set; }
        public String LabelOutputFormat { get; set; }
        public String LabelPassword { get; set; }
        public String Label4Bytes { get; set; }
        public String LabelReadEpcData { get; set; }
        public String LabelWriteEpcData { get; set; }
        public String LabelHexEPC { get; set; }
        public String LabelHexUser { get; set; }
        public String LabelReadUserData { get; set; }
        public String LabelWriteUserData { get; set; }
        public String LabelTIDData { get; set; }
        public String LabelDemoVersion { get; set; }
        public String LabelFirmwareVersion { get; set; }
        /// <summary>
        /// These keys begin with Gruop, while GroupFirmData below begins with Group. Each file key
        /// must be spelled as its own property is.
        /// </summary>
        public String GruopConnection { get; set; }
        public String GruopRFSettings { get; set; }
        public String GruopInputPassword { get; set; }
        public String GruopRWEPC { get; set; }
        public String GruopRWUserArea { get; set; }
        public String GruopReadTID { get; set; }
        public String TabPageSetting { get; set; }
        public String TabPageRW { get; set; }
        public String RMenuConfigue { get; set; }
        public String RMenuLanguage { get; set; }
        public String RMenuHelp { get; set; }
        public String RMenuAbout { get; set; }
        public String RMenuOpenDevelopMode { get; set; }
        public String RMenuCloseDevelopMode { get; set; }
        public String LanguageTile { get; set; }
        public String LanguageLabel { get; set; }
        public String LanguageOther { get; set; }
        public String MessageSave { get; set; }
        public String MessageSuccess { get; set; }
        public String MessageConnectFail { get; set; }
        public String MessageDisconnect { get; set; }
        public String MessageConnectSuccess { get; set; }
        public String MessageFreqError { get; set; }
        public String MessageSaveFailed { get; set; }
        public String MessageConfigurationError { get; set; }
        public String MessageReadConfigurationOK { get; set; }
        public String MessageUnknowLanguageNoSet { get; set; }
        public String MessageChageLanguageTips { get; set; }
        public String MessageDeviceNoConnected { get; set; }
        public String MessageNotFoundDevice { get; set; }
        public String MessageDataError { get; set; }
        public String MessageDataLengthError { get; set; }
        public String MessageWriteSuccess { get; set; }
        public String MessageReadSuccess { get; set; }
        public String MessageWriteFailed { get; set; }
        public String MessageReadFailed { get; set; }
        public String MessageFactoryDefaultSuccess { get; set; }
        public String MessageFactoryDefaultFailed { get; set; }
        public String MessagePleaseOpenDevelopMode { get; set; }
        public String MessageOpenOrCloseDevelopModeNeedToReconnect { get; set; }
        public String MessageOpenFileFailed { get; set; }
        public String MessageUpgradeFailed { get; set; }
        public String MessageUpgradeComplete { get; set; }
        public String MessagePleaseOpenFile { get; set; }
        public String MessageFreqErrorQuantity { get; set; }
        public String ButtonOpenFile { get; set; }
        public String ButtonStop { get; set; }
        /// <summary>
        /// In the English file this is Start. The window's Start button shows it, so editing it in
        /// the chosen language file changes that button at the next start.
        /// </summary>
        public String ButtonStart { get; set; }
        public String LabelFilePath { get; set; }
        public String LabelFileSize { get; set; }
        public String GroupFirmData { get; set; }
        public String RButtonUpgrade { get; set; }
    }
}
