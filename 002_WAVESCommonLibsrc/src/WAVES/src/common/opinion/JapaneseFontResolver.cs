using PdfSharp.Fonts;
using System;
using System.IO;

namespace WAVES.src.common.opinion
{
    /// <summary>
    /// OutputPdfが使うフォント("gen shin gothic")を解決します。
    /// フォントファイルは実行ファイルと同じフォルダの Resources/font/ から読み込みます。
    /// </summary>
    public class JapaneseFontResolver : IFontResolver
    {
        private const string FAMILY_NAME = "gen shin gothic";
        private const string FACE_NAME = "GenShinGothic-Regular";

        public FontResolverInfo ResolveTypeface(string familyName, bool isBold, bool isItalic)
        {
            // Only the one regular face is shipped, so bold and italic requests get it too.
            if (FAMILY_NAME.Equals(familyName, StringComparison.OrdinalIgnoreCase))
            {
                return new FontResolverInfo(FACE_NAME);
            }
            return null;
        }

        public byte[] GetFont(string faceName)
        {
            string exePath = Environment.GetCommandLineArgs()[0];
            string exeFullPath = Path.GetFullPath(exePath);
            string startupPath = Path.GetDirectoryName(exeFullPath);

            return File.ReadAllBytes(startupPath + "/Resources/font/" + faceName + ".ttf");
        }
    }
}
