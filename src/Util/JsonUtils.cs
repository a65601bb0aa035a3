using Newtonsoft.Json;
using System;
using System.IO;
using System.Text;

namespace 第三代915发卡器V2.Util
{
    class JsonUtils
    {
        public static bool IsExists(String path)
        {
            return File.Exists(path);
        }

        /// <summary>
        /// Writes in the system's default code page, the encoding MulitLanguages reads with.
        /// </summary>
        public static void WriteJsonFile(String json, String path)
        {
            File.WriteAllText(path, json, Encoding.Default);
        }

        public static String DoMainToJson(object domain)
        {
            return JsonConvert.SerializeObject(domain, Formatting.Indented);
        }
    }
}
