using System;

namespace 第三代915发卡器V2.Language
{
    /// <summary>
    /// The contents of LanguageSetting.json.
    /// </summary>
    class LanguageSetting
    {
        public String languageSetting { get; set; }
        public String remark { get; set; }
    }
}
