/*
 * Fills a five-page PDF template with one person's test results, read from a JSON result file, and
 * saves the filled copy as a new PDF. execOutputPdf loads the template from the application's
 * resources and passes it to createPDF. createPDF parses the JSON into sections, then page by page
 * points the shared graphics field at the next template page and calls that page's drawing
 * methods. Every drawing helper writes through that field, so a page method only lands on the
 * right page when it runs after the matching assignment. Pages one to four get a profile strip,
 * score tables, line graphs and remark text; page five can show recommended-training marks.
 */
using PdfSharp.Drawing;
using PdfSharp.Drawing.Layout;
using PdfSharp.Fonts;
using PdfSharp.Pdf;
using PdfSharp.Pdf.IO;
using XFontStyle = PdfSharp.Drawing.XFontStyleEx;
using System;
using System.Collections.Generic;
using System.IO;
using System.Windows;
using WAVESCommonLib.src.common.constants;
using WAVESCommonLib.src.dto.page;
using System.Linq;
using Newtonsoft.Json;
using Newtonsoft.Json.Linq;
using opinion.Lib.dto;
using opinion.Lib.dto.opinion;
using opinion.Lib.util;

namespace WAVES.src.common.opinion
{
    /// <summary>
    /// 所見出力処理を行います。
    /// </summary>
    public class OutputPdf
    {
        /// <summary>
        /// Holds the opinionResultDetail.assessmentComp section as string pairs. createPDF fills it
        /// and page4CDE reads its "E" entry, so page4CDE only works after createPDF has set it on
        /// the same instance.
        /// </summary>
        private Dictionary<string, string> assessmentComp;

        /// <summary>
        /// テンプレートPDFに所見を出力する。
        /// </summary>
        public static string execOutputPdf(
            string opinionResultFile,
            string opinionPdfFile
            )
        {
            //使用フォントによって、右下部分がおかしくなってしまうのでFontResolverにJapaneseFontResolverを指定
            if (GlobalFontSettings.FontResolver == null)
            {
                // The resolver is global to PdfSharp, so it is assigned once per process and later
                // calls keep whichever resolver is already installed.
                GlobalFontSettings.FontResolver = new JapaneseFontResolver();
            }

            //テンプレートPDFを読み込む
            string path = "pack://application:,,,/Resources/template/template.pdf";


            string result;
            // The template is read through a WPF pack URI from the application's resources, so
            // this needs a running Application. The stream stays open until createPDF, including
            // its Save, has finished.
            using (Stream st = Application.GetResourceStream(new Uri(path)).Stream)
            {
                PdfDocument document = PdfReader.Open(st);
                // A new instance per call keeps the graphics field and assessmentComp separate
                // between documents, and its field initializers build their XFont objects only
                // now, after the resolver above is in place. The trailing true turns on the
                // recommended-training page.
                result = new OutputPdf().createPDF(opinionResultFile, opinionPdfFile, document, true);
            }
            // This is always the "OK" string from createPDF; a failure surfaces as an exception
            // rather than as a different return value.
            return result;
        }

        /// <summary>
        /// 所見PDFを作成する。
        /// </summary>
        public string createPDF(
            string opinionResultFile,
            string opinionPdfFile,
            PdfDocument document,
            Boolean isRecommend
            )
        {
            // Never changed below, so the method either returns "OK" or throws.
            string returnString = "OK";

            //読込んだ値から出力用データ作成
            string fileVal = FileUtil.readUtf8<string>(opinionResultFile);
            // The file must hold one JSON object with the top-level keys profile,
            // opinionResultDetail, bikoDict and diffResultDetail. A missing key yields null, and
            // the chained indexers or ToString calls below then throw.
            JObject jsonObj = JsonConvert.DeserializeObject<JObject>(fileVal);
            string profileAll = jsonObj["profile"].ToString();

            // Round-trips the profile section through its JSON text to bind it to the Profile DTO.
            Profile profile = JsonConvert.DeserializeObject<Profile>(profileAll);

            // 所見出力詳細データ
            JObject assessmentAJObj = (JObject)jsonObj["opinionResultDetail"]["assessmentA"];       // A
            // Each direct cast to JObject throws InvalidCastException if that section is an array
            // or a plain value instead of an object.
            JObject assessmentBJObj = (JObject)jsonObj["opinionResultDetail"]["assessmentB"];       // B
            JObject assessmentCJObj = (JObject)jsonObj["opinionResultDetail"]["assessmentC"];       // C
            JObject assessmentD1JObj = (JObject)jsonObj["opinionResultDetail"]["assessmentD1"];     // D1
            JObject assessmentD2JObj = (JObject)jsonObj["opinionResultDetail"]["assessmentD2"];     // D2
            JObject assessmentEJObj = (JObject)jsonObj["opinionResultDetail"]["assessmentE"];       // E
            JObject assessmentDiffJObj = (JObject)jsonObj["opinionResultDetail"]["assessmentDiff"]; // 割引率その他
            JObject conversionJObj = (JObject)jsonObj["opinionResultDetail"]["conversion"];         // 評価点表を取得する。
            JObject exponentJObj = (JObject)jsonObj["opinionResultDetail"]["exponent"];             // 指数表を取得する。
            // bikoDict is read from the top level, not from opinionResultDetail. The page methods
            // look up single remark keys in it and skip the ones that are absent.
            JObject bikoDictJObj = (JObject)jsonObj["bikoDict"];                                    // 備考表を取得する。

            // The two page-one graph methods read entries 0 and 1 of this array as their
            // comparison series, so it needs at least two elements.
            JArray diffResultDetailJArray = (JArray)jsonObj["diffResultDetail"];                    // 差分表示結果詳細を取得する。     
            string compString = jsonObj["opinionResultDetail"]["assessmentComp"].ToString();
            // Converting through the JSON text turns every value into a string. The result is kept
            // in a field rather than a local because page4CDE reads it without receiving it as a
            // parameter.
            assessmentComp = JsonConvert.DeserializeObject<Dictionary<string, string>>(compString);
            JObject recommendTrainingJObj = (JObject)jsonObj["opinionResultDetail"]["recommendTraining"]; // オススメトレーニングを取得する。
            string recommendString = recommendTrainingJObj.ToString();                              // オススメトレーニングを取得する。
            // Flags arrive as the strings "true" and "false", and page5RecommendTraining compares
            // them literally.
            Dictionary<string, string> recommendTraining = JsonConvert.DeserializeObject<Dictionary<string, string>>(recommendString);

            // PDF追加出力領域を取得する。
            graphics = XGraphics.FromPdfPage(document.Pages[0]);

            //プロファイル埋込
            pageProfile(profile, 96);

            //1ページ目：表示部分
            page1Hyokaten(conversionJObj);                                          //評価点表
            page1Sisu(exponentJObj);                                                //指数表
            // Both graph methods deserialize diffResultDetail on their own, so the same array is
            // parsed twice.
            page1LineGraph(conversionJObj, diffResultDetailJArray);                 //1z線グラフ
            page1Line2Graph(exponentJObj, diffResultDetailJArray);                  //acw線グラフ

            // PDF追加出力領域を取得する。 
            graphics = XGraphics.FromPdfPage(document.Pages[1]);
            // プロファイルを出力する。
            pageProfile(profile, 96);

            // Page two holds both the A and B sections. Every page from one to four gets the same
            // profile strip at y = 96 before its content.
            page2A(assessmentAJObj, bikoDictJObj);
            page2B(assessmentBJObj, assessmentDiffJObj, bikoDictJObj);

            // PDF追加出力領域を取得する。 
            graphics = XGraphics.FromPdfPage(document.Pages[2]);
            // プロファイルを出力する。
            pageProfile(profile, 96);

            // The C section is split: page3C draws the C1 to C3 rows, and page4CDE draws the C4
            // entry together with D1, D2 and E.
            page3C(assessmentCJObj, assessmentDiffJObj, bikoDictJObj);

            // PDF追加出力領域を取得する。 
            graphics = XGraphics.FromPdfPage(document.Pages[3]);
            // プロファイルを出力する。
            pageProfile(profile, 96);

            // Besides its parameters, page4CDE depends on the assessmentComp field set earlier in
            // this method.
            page4CDE(assessmentCJObj, assessmentD1JObj, assessmentD2JObj, assessmentEJObj, assessmentDiffJObj, bikoDictJObj);

            // PDF追加出力領域を取得する。 
            graphics = XGraphics.FromPdfPage(document.Pages[4]);
            // The fifth page's graphics object is taken whether or not isRecommend is set, so the
            // template needs at least five pages even when nothing is drawn there. No profile
            // strip is placed on this page.
            if (isRecommend) page5RecommendTraining(recommendTraining);

            //設定ファイルの読込み
            SettingFileDto settingFileDto = SettingFileDto.getSettingFileValues();
            // Writes the template, with all the content drawn onto its pages, to the path given as
            // opinionPdfFile.
            document.Save(opinionPdfFile);

            // Disposes the XGraphics of the fifth page, the one the field holds at this point. The
            // field is then cleared, so a later helper call on this instance fails instead of
            // drawing onto this document.
            graphics.Dispose();
            graphics = null;

            return returnString;
        }
        /// <summary>
        /// Default font for every table cell. It is created when the instance is constructed, so
        /// the Japanese font resolver has to be installed before new OutputPdf() runs.
        /// </summary>
        private XFont defFont = new XFont("gen shin gothic", 8, XFontStyle.Regular);
        /// <summary>
        /// Default text brush, shared by the drawString overloads and drawText.
        /// </summary>
        private XSolidBrush defFontColor = new XSolidBrush(XColor.FromArgb(0xFF, 0x50, 0x50, 0x50));
        /// <summary>
        /// Series colours for the page-one graphs: grafColor1 marks the current result (squares,
        /// thick line), grafColor2 the first comparison entry (circles), and grafColor3 the second
        /// (triangles, dashed line).
        /// </summary>
        private XColor grafColor1 = XColor.FromArgb(0xFF, 0xD5, 0x27, 0x6C);
        private XColor grafColor2 = XColor.FromArgb(0xFF, 0x2D, 0x4D, 0xAE);
        private XColor grafColor3 = XColor.FromArgb(0xFF, 0x42, 0x96, 0x00);
        /// <summary>
        /// Target of every drawing helper. createPDF repoints it at each template page in turn; it
        /// is null before and after createPDF.
        /// </summary>
        private XGraphics graphics = null;

        /// <summary>
        /// These convenience overloads use the default font, colour and centred alignment unless
        /// the caller supplies one of them. All of them pass through the virtual five-argument
        /// overload.
        /// </summary>
        private void drawString(string str, XRect rect)
        {
            this.drawString(str, rect, this.defFont, this.defFontColor, XStringFormats.Center);
        }

        private void drawString(string str, XRect rect, XStringFormat format)
        {
            this.drawString(str, rect, this.defFont, this.defFontColor, format);
        }

        private void drawString(string str, XRect rect, XFont font)
        {
            this.drawString(str, rect, font, this.defFontColor, XStringFormats.Center);
        }

        /// <summary>
        /// Shortens text longer than 12 characters to its first 12 plus "...". A 15-character id,
        /// for example, becomes 12 characters followed by the ellipsis. A null string throws at the
        /// Length check.
        /// </summary>
        private void drawStringTrim(string str, XRect rect)
        {
            if (12 < str.Length)
            {
                str = str.Substring(0, 12) + "...";
            }
            this.drawString(str, rect, this.defFont, this.defFontColor, XStringFormats.Center);
        }

        /// <summary>
        /// Every single-line cell reaches the page through this one method, so a subclass can
        /// override it to capture or redirect the cells. drawText does not pass through here.
        /// </summary>
        protected virtual void drawString(string str, XRect rect, XFont font, XSolidBrush color, XStringFormat format)
        {
            // テキストを描く。
            graphics.DrawString(str, font, color, rect, format);
        }

        private void drawText(string str, XRect rect)
        {
            // XTextFormatter lays out and wraps the text inside the rectangle, starting at its
            // top-left corner. The multi-line remark blocks, whose parts are joined with newlines,
            // rely on this.
            XTextFormatter tf = new XTextFormatter(graphics);
            tf.DrawString(str, this.defFont, this.defFontColor, rect, XStringFormats.TopLeft);
        }

        private void drawEllipse(XSolidBrush color, XRect rect)
        {
            // Passing only a brush fills the shape without drawing an outline; drawRectangle below
            // works the same way.
            graphics.DrawEllipse(color, rect);
        }

        private void drawRectangle(XSolidBrush color, XRect rect)
        {
            graphics.DrawRectangle(color, rect);
        }
        
        private void drawPolygon(XBrush color, XPoint[] points)
        {
            // Alternate fill mode only matters for outlines that cross themselves. The triangles
            // passed in here are simple, so they are filled completely.
            graphics.DrawPolygon(color, points, XFillMode.Alternate);
        }

        private void drawLine(XPen pen, XPoint from, XPoint to)
        {
            // Draws a plain segment; the pen supplies colour, width and dash style.
            graphics.DrawLine(pen, from, to);
        }

        /// <summary>
        /// プロファイルを出力する。
        /// </summary>
        /// <param name="profile">プロファイル</param>
        /// <param name="y"></param>
        private void pageProfile(Profile profile, double y)
        {
            // 番号
            double x = 87;
            // Cells run left to right, and each x is the previous x plus the previous width. The
            // seven widths 90, 76, 57, 50, 25, 67 and 69 therefore span from x = 87 to 521, and
            // changing one width shifts every later cell.
            double w = 90;
            // The id is the only profile field that is shortened, which keeps it inside its
            // 90-unit cell.
            this.drawStringTrim(profile.student_id, new XRect(x, y, w, 17));
            // ニックネーム
            x += w;
            w = 76;
            this.drawString(profile.student_nick_name, new XRect(x, y, w, 17));
            // 生年月日
            x += w;
            w = 57;
            this.drawString(profile.student_birthday, new XRect(x, y, w, 17));
            // 年齢
            x += w;
            w = 50;
            this.drawString(profile.nenrei, new XRect(x, y, w, 17));
            // 性別
            x += w;
            w = 25;
            // Any value other than the male code, including null or an unexpected code, is shown
            // as 女.
            string sei = profile.student_sex == CodeConstants.CODE_SEX_MALE ? "男" : "女";
            this.drawString(sei, new XRect(x, y, w, 17));
            // 学年 組 番
            x += w;
            w = 67;
            // Joins three fields with their unit characters; grade 3, class 2 and number 15 print
            // as 3年2組15番.
            this.drawString(profile.student_grade + "年" + profile.student_class + "組" + profile.student_attendance_number + "番", new XRect(x, y, w, 17));
            // 実施年月日
            x += w;
            w = 69;
            this.drawString(profile.start_date, new XRect(x, y, w, 17));
        }

        /// <summary>
        /// 評価点を出力する。
        /// </summary>
        /// <param name="conversionJObj">評価点表</param>
        private void page1Hyokaten(JObject conversionJObj)
        {
            // Each key of the conversion section maps to one row of the score table. A key absent
            // from the JSON throws KeyNotFoundException at the lookup below.
            Dictionary<string, OpinionOutputConversionValues> conversionDict = JsonConvert.DeserializeObject<Dictionary<string, OpinionOutputConversionValues>>(conversionJObj.ToString());
            // The page's row order follows this array, with the total last.
            string[] keyAry = { "A1合格", "A1比率", "A2合格", "A2比率", "B1", "B2", "C1", "C2", "C3", "C4", "D1", "D2", "E", "評価点合計" };
            double x, y = 184, width, height;
            // Rows stack downward from y = 184 by their own heights: thirteen rows of 17 reach y =
            // 405, where the total row takes 15 and ends at 420.
            for (int row = 0; row < 14; row++)
            {
                string key = keyAry[row];
                OpinionOutputConversionValues ov = conversionDict[key];
                x = 137;
                height = (row == 13) ? 15 : 17; // 最終行のみ15pxで出力

                // Nine columns start at x = 137, with widths 26, six times 25.5, 27 and 42, each
                // starting where the previous one ended.
                width = 26;
                this.drawString(ov.soten, new XRect(x, y, width, height));

                x += width;
                width = 25.5;
                this.drawString(ov.hyokaten, new XRect(x, y, width, height));

                x += width;
                width = 25.5;
                this.drawString(ov.ecgi, new XRect(x, y, width, height));

                x += width;
                width = 25.5;
                this.drawString(ov.ecai, new XRect(x, y, width, height));

                x += width;
                width = 25.5;
                this.drawString(ov.vai, new XRect(x, y, width, height));

                x += width;
                width = 25.5;
                this.drawString(ov.vpsi, new XRect(x, y, width, height));

                x += width;
                width = 25.5;
                this.drawString(ov.vaai, new XRect(x, y, width, height));

                x += width;
                width = 27;
                this.drawString(ov.parcentile, new XRect(x, y, width, height));

                x += width;
                width = 42;
                this.drawString(ov.testAge, new XRect(x, y, width, height));

                y += height;
            }
        }

        /// <summary>
        /// 指数を出力する。
        /// </summary>
        /// <param name="exponentJObj">指数表</param>
        private void page1Sisu(JObject exponentJObj)
        {
            // Each of the five index keys must be present in the exponent section, or the lookup
            // throws KeyNotFoundException.
            Dictionary<string, OpinionOutputExponentValues> exponentDict = JsonConvert.DeserializeObject<Dictionary<string, OpinionOutputExponentValues>>(exponentJObj.ToString());
            string[] keyAry = { "ECGI", "ECAI", "VAI", "VPSI", "VAAI" };
            // Five rows from y = 184 down to 269, each with three 25-wide cells at x = 498, so
            // this block shares its top edge with the score table on the same page.
            double x, y = 184, width, height = 17;
            for (int row = 0; row < 5; row++)
            {
                string key = keyAry[row];
                OpinionOutputExponentValues ov = exponentDict[key];
                x = 498;

                width = 25;
                this.drawString(ov.hyokaten, new XRect(x, y, width, height));

                x += width;
                width = 25;
                this.drawString(ov.exponent, new XRect(x, y, width, height));

                x += width;
                width = 25;
                this.drawString(ov.parcentile, new XRect(x, y, width, height));

                y += height;
            }
        }

        /// <summary>
        /// 1z折線グラフを出力する。
        /// </summary>
        /// <param name="conversionJObj">評価点表</param>
        /// <param name="diffResultDetailJArray">差分表示結果詳細を取得する。</param>
        private void page1LineGraph(JObject conversionJObj,  JArray diffResultDetailJArray)
        {
            // Entries 0 and 1 of this list become the two comparison series below; with fewer than
            // two entries, the lookup for the second series throws.
            List<OpinionResultDetail> opinionResultDetailList = JsonConvert.DeserializeObject<List<OpinionResultDetail>>(diffResultDetailJArray.ToString());
            string[] keyAry = { "A1合格", "A2合格", "A1比率", "A2比率", "B1", "B2", "C1", "C2", "C3", "C4", "D1", "D2", "E" };
            Dictionary<string, OpinionOutputConversionValues> conversionDict = JsonConvert.DeserializeObject<Dictionary<string, OpinionOutputConversionValues>>(conversionJObj.ToString());
            // Value labels under the graph start at x = 55.9 and advance 24.6 per column (17.2
            // plus 7.4).
            double x = 55.9, y = 668, width = 17.2, height = 8;

            // This key order places the two pass columns before the two ratio columns, unlike the
            // score table, and the grouping in drawHyokatenLines depends on this exact order.
            for (int row = 0; row < 13; row++)
            {
                string key = keyAry[row];
                this.drawString(conversionDict[key].hyokaten, new XRect(x, y, width, height), new XFont("gen shin gothic", 5, XFontStyle.Regular));
                x += width + 7.4;
            }
            // Markers start at x = 60 and advance 24.8 per column (17.2 plus 7.6).
            double a_width = 5, a_width2 = 17.2, a_offsetX = 60, a_offsetY;
            // A column with no value keeps the default point (0, 0), and drawHyokatenLines reads X
            // = 0 as missing. Real points never have X = 0, because the first marker centre is at
            // 62.5.
            Point[] aPoints = new Point[13];
            for (int row = 0; row < 13; row++)
            {
                string key = keyAry[row];
                string hyoka = conversionDict[key].hyokaten;
                // An empty score draws no marker and never reaches int.Parse in getHyokatenY. A
                // non-numeric string still throws there.
                if (!string.IsNullOrEmpty(hyoka))
                {
                    // getHyokatenY returns the top edge of the 5-unit marker; the line point is set
                    // to its centre so lines meet the middle of each marker.
                    a_offsetY = this.getHyokatenY(hyoka);

                    this.drawRectangle(new XSolidBrush(grafColor1), new XRect(a_offsetX, a_offsetY, a_width, a_width));

                    aPoints[row].X = a_offsetX + a_width / 2;
                    aPoints[row].Y = a_offsetY + a_width / 2;
                }

                a_offsetX += a_width2 + 7.6;
            }
            // The current result gets a 2-unit solid line, while both comparison series use width
            // 1.
            XPen aPen = new XPen(grafColor1) { Width = 2, DashStyle = XDashStyle.Solid };
            this.drawHyokatenLines(aPen, aPoints);

            // For the first comparison entry, values are printed in the row at y = 744 and drawn
            // as circles.
            Dictionary<string, OpinionOutputConversionValues> conversionDict1 = opinionResultDetailList[0].conversion;
            double c_width = 17.2, c_height = 9, c_x = 55.9, c_y = 744;
            for (int row = 0; row < 13; row++)
            {
                string key = keyAry[row];
                OpinionOutputConversionValues conversion1 = conversionDict1[key];

                this.drawString(conversion1.hyokaten, new XRect(c_x, c_y, c_width, c_height), new XFont("gen shin gothic", 5, XFontStyle.Regular));

                c_x += c_width + 7.4;
            }

            double b_width = 5, b_width2 = 17.2, b_offsetX = 60, b_offsetY;
            Point[] bPoints = new Point[13];
            for (int row = 0; row < 13; row++)
            {
                string key = keyAry[row];
                string hyoka = conversionDict1[key].hyokaten;
                if (!string.IsNullOrEmpty(hyoka))
                {
                    b_offsetY = this.getHyokatenY(hyoka);

                    // The circle uses the same 5-unit box as the squares, so a circle and a square
                    // for the same score share a centre.
                    this.drawEllipse(new XSolidBrush(grafColor2), new XRect(b_offsetX, b_offsetY, b_width, b_width));
                    
                    bPoints[row].X = b_offsetX + b_width / 2;
                    bPoints[row].Y = b_offsetY + b_width / 2;
                }
                b_offsetX += b_width2 + 7.6;
            }
            XPen bPen = new XPen(grafColor2) { DashStyle = XDashStyle.Solid, Width = 1 };
            this.drawHyokatenLines(bPen, bPoints);

            // For the second comparison entry, labels go in the row at y = 762 and values are
            // drawn as triangles joined by a dashed line.
            Dictionary<string, OpinionOutputConversionValues> conversionDict2 = opinionResultDetailList[1].conversion;
            double d_width = 17.2, d_height = 8.5, d_x = 55.9, d_y = 762;
            for (int row = 0; row < 13; row++)
            {
                string key = keyAry[row];
                OpinionOutputConversionValues conversion2 = conversionDict2[key];

                this.drawString(conversion2.hyokaten, new XRect(d_x, d_y, d_width, d_height), new XFont("gen shin gothic", 5, XFontStyle.Regular));

                d_x += d_width + 7.4;
            }

            // Each triangle sits in a 6-unit box. For a top edge y, its base runs at y + 4.5 from
            // x to x + 6 and its apex is at (x + 3, y - 1.5), while the line point is (x + 3, y +
            // 3).
            double c_width2 = 6, width_ctri = c_width2 / 2, c_width3 = 17.2, c_offsetX = 60, c_offsetY;
            Point[] cPoints = new Point[13];
            for (int row = 0; row < 13; row++)
            {
                string key = keyAry[row];
                string hyoka = conversionDict2[key].hyokaten;
                if (!string.IsNullOrEmpty(hyoka))
                {
                    c_offsetY = this.getHyokatenY(hyoka);
                    XPoint[] points = new XPoint[] {
                        new XPoint(c_offsetX, c_offsetY + c_width2 - width_ctri / 2),
                        new XPoint(c_offsetX + c_width2, c_offsetY + c_width2 - width_ctri / 2),
                        new XPoint(c_offsetX + width_ctri, c_offsetY - width_ctri / 2)
                    };
                    this.drawPolygon(new XSolidBrush(grafColor3), points);

                    cPoints[row].X = c_offsetX + width_ctri;
                    cPoints[row].Y = c_offsetY + width_ctri;
                }
                c_offsetX += c_width3 + 7.6;
            }
            // The dash pattern 3, 3 alternates equal dash and gap lengths, telling this series
            // apart from the two solid lines.
            XPen cPen = new XPen(grafColor3) { Width = 1, DashStyle = XDashStyle.Dash, DashPattern = new double[] { 3, 3 } };
            this.drawHyokatenLines(cPen, cPoints);

        }

        /// <summary>
        /// Connects neighbouring points only inside fixed groups of the page-one key order: 0-1 (A
        /// pass), 2-3 (A ratio), 4-5 (B1, B2), 6-7-8 (C1 to C3) and 9-10-11-12 (C4, D1, D2, E). No
        /// segment joins 1 to 2, 3 to 4, 5 to 6 or 8 to 9. A segment is skipped when either end has
        /// X = 0, and the array must hold at least 13 points.
        /// </summary>
        private void drawHyokatenLines(XPen pen, Point[] data)
        {
            if (data[0].X != 0 && data[1].X != 0)
            {
                this.drawLine(pen, new XPoint(data[0].X, data[0].Y), new XPoint(data[1].X, data[1].Y));
            }

            if (data[2].X != 0 && data[3].X != 0)
            {
                this.drawLine(pen, new XPoint(data[2].X, data[2].Y), new XPoint(data[3].X, data[3].Y));
            }

            if (data[4].X != 0 && data[5].X != 0)
            {
                this.drawLine(pen, new XPoint(data[4].X, data[4].Y), new XPoint(data[5].X, data[5].Y));
            }

            if (data[6].X != 0 && data[7].X != 0)
            {
                this.drawLine(pen, new XPoint(data[6].X, data[6].Y), new XPoint(data[7].X, data[7].Y));
            }

            // Index 7 appears in two checks, which chains C1-C2 and C2-C3 into one polyline.
            if (data[7].X != 0 && data[8].X != 0)
            {
                this.drawLine(pen, new XPoint(data[7].X, data[7].Y), new XPoint(data[8].X, data[8].Y));
            }

            if (data[9].X != 0 && data[10].X != 0)
            {
                this.drawLine(pen, new XPoint(data[9].X, data[9].Y), new XPoint(data[10].X, data[10].Y));
            }

            if (data[10].X != 0 && data[11].X != 0)
            {
                this.drawLine(pen, new XPoint(data[10].X, data[10].Y), new XPoint(data[11].X, data[11].Y));
            }

            if (data[11].X != 0 && data[12].X != 0)
            {
                this.drawLine(pen, new XPoint(data[11].X, data[11].Y), new XPoint(data[12].X, data[12].Y));
            }
        }

        /// <summary>
        /// Joins the five index points as one chain, 0-1-2-3-4, and skips any segment with an end
        /// at X = 0. If index 2 is empty, for example, 0-1 and 3-4 are still drawn, but nothing
        /// bridges the gap.
        /// </summary>
        private void drawExponentLines(XPen pen, Point[] data)
        {
            if (data[0].X != 0 && data[1].X != 0)
            {
                this.drawLine(pen, new XPoint(data[0].X, data[0].Y), new XPoint(data[1].X, data[1].Y));
            }
            if (data[1].X != 0 && data[2].X != 0)
            {
                this.drawLine(pen, new XPoint(data[1].X, data[1].Y), new XPoint(data[2].X, data[2].Y));
            }
            if (data[2].X != 0 && data[3].X != 0)
            {
                this.drawLine(pen, new XPoint(data[2].X, data[2].Y), new XPoint(data[3].X, data[3].Y));
            }
            if (data[3].X != 0 && data[4].X != 0)
            {
                this.drawLine(pen, new XPoint(data[3].X, data[3].Y), new XPoint(data[4].X, data[4].Y));
            }
        }
        
        /// <summary>
        /// Maps a score to the top edge of its marker with y = 658 - score × 8.7, so higher scores
        /// sit higher on the page. Score 10 gives 658 - 87 = 571, and score 0 gives 658. The string
        /// must parse as an int, otherwise int.Parse throws.
        /// </summary>
        private double getHyokatenY(string hyouka)
        {
            double ret = 0;

            double max = 658;//指数上限
            int ten = int.Parse(hyouka);

            ret = (max - ten * 8.7);//1ポイントあたり8.7

            return ret;
        }

        /// <summary>
        /// Maps an index to a marker top edge, using 40 as the baseline: y = 658 - (index - 40) ×
        /// 1.46. Index 100 gives 658 - 87.6 = 570.4, index 40 gives 658, and values below 40 land
        /// below that line.
        /// </summary>
        private double getExponentY(string exponent)
        {
            double ret = 0;

            double max = 658;//指数上限
            int ten = int.Parse(exponent) - 40;

            ret = (max - ten * 1.46);//1ポイントあたり1.46

            return ret;
        }

        /// <summary>
        /// 2acw折線グラフを出力する。
        /// </summary>
        /// <param name="exponentJObj">指数表</param>
        /// <param name="diffResultDetailJArray">差分表示結果詳細を取得する。</param>
        private void page1Line2Graph(JObject exponentJObj, JArray diffResultDetailJArray)
        {
            // Follows the same three-series layout as page1LineGraph, but for the five indices on
            // the right of the page; entries 0 and 1 again supply the comparison series.
            List<OpinionResultDetail> opinionResultDetailList = JsonConvert.DeserializeObject<List<OpinionResultDetail>>(diffResultDetailJArray.ToString());
            string[] keyAry = { "ECGI", "ECAI", "VAI", "VPSI", "VAAI" };
            Dictionary<string, OpinionOutputExponentValues> exponentDict = JsonConvert.DeserializeObject<Dictionary<string, OpinionOutputExponentValues>>(exponentJObj.ToString());
            double x = 424, y = 668, width = 17.2, height = 8;
            for (int row = 0; row < 5; row++)
            {
                string key = keyAry[row];

                OpinionOutputExponentValues exponent = exponentDict[key];
                this.drawString(exponent.exponent, new XRect(x, y, width, height), new XFont("gen shin gothic", 5, XFontStyle.Regular));
                x += width + 12;
            }

            // Labels above start at x = 424 and advance 29.2 (17.2 plus 12), while markers start
            // at x = 430 and advance 29.3 per index.
            double a_width = 5, a_width2 = 29.3, a_offsetX = 430, a_offsetY = 0;
            // Sized 13 although only five slots are filled; drawExponentLines reads only the first
            // five.
            Point[] aPoints = new Point[13];
            for (int row = 0; row < 5; row++)
            {
                string key = keyAry[row];
                string exponent = exponentDict[key].exponent;

                // An empty value gets no marker and leaves a gap in the chain drawn by
                // drawExponentLines.
                if (!string.IsNullOrEmpty(exponent))
                {
                    a_offsetY = this.getExponentY(exponent);

                    this.drawRectangle(new XSolidBrush(grafColor1), new XRect(a_offsetX, a_offsetY, a_width, a_width));

                    aPoints[row].X = a_offsetX + a_width / 2;
                    aPoints[row].Y = a_offsetY + a_width / 2;
                }

                a_offsetX += a_width2;
            }
            XPen aPen = new XPen(grafColor1) { Width = 2, DashStyle = XDashStyle.Solid };
            this.drawExponentLines(aPen, aPoints);

            // The first comparison entry is printed at y = 744 and drawn as circles.
            Dictionary<string, OpinionOutputExponentValues> exponentDict1 = opinionResultDetailList[0].exponent;
            double c_width = 17.2, c_height = 9, c_x = 424, c_y = 744;
            for (int row = 0; row < 5; row++)
            {
                string key = keyAry[row];
                OpinionOutputExponentValues exponent = exponentDict1[key];

                this.drawString(exponent.exponent, new XRect(c_x, c_y, c_width, c_height), new XFont("gen shin gothic", 5, XFontStyle.Regular));

                c_x += c_width + 12;
            }

            double b_width = 5, b_width2 = 29.3, b_offsetX = 430, b_offsetY = 0;
            Point[] bPoints = new Point[13];
            for (int row = 0; row < 5; row++)
            {
                string key = keyAry[row];
                string exponent = exponentDict1[key].exponent;

                if (!string.IsNullOrEmpty(exponent))
                {
                    b_offsetY = this.getExponentY(exponent);

                    this.drawEllipse(new XSolidBrush(grafColor2), new XRect(b_offsetX, b_offsetY, b_width, b_width));

                    bPoints[row].X = b_offsetX + b_width / 2;
                    bPoints[row].Y = b_offsetY + b_width / 2;
                }
                b_offsetX += b_width2;
            }
            XPen bPen = new XPen(grafColor2) { Width = 1, DashStyle = XDashStyle.Solid };
            this.drawExponentLines(bPen, bPoints);

            // The second comparison entry is printed at y = 762 and drawn as triangles.
            Dictionary<string, OpinionOutputExponentValues> exponentDict2 = opinionResultDetailList[1].exponent;
            double d_width = 17.2, d_height = 8.5, d_x = 424, d_y = 762;
            for (int row = 0; row < 5; row++)
            {
                string key = keyAry[row];
                OpinionOutputExponentValues exponent = exponentDict2[key];

                this.drawString(exponent.exponent, new XRect(d_x, d_y, d_width, d_height), new XFont("gen shin gothic", 5, XFontStyle.Regular));

                d_x += d_width + 12;
            }

            double c_width2 = 6, width_ctri = c_width2 / 2, c_width3 = 29.3, c_offsetX = 430, c_offsetY = 0;
            Point[] cPoints = new Point[13];
            for (int row = 0; row < 5; row++)
            {
                string key = keyAry[row];
                string exponent = exponentDict2[key].exponent;
                if (!string.IsNullOrEmpty(exponent))
                {
                    c_offsetY = this.getExponentY(exponent);
                    XPoint[] points = new XPoint[] {
                        new XPoint(c_offsetX, c_offsetY + c_width2 - width_ctri / 2),
                        new XPoint(c_offsetX + c_width2, c_offsetY + c_width2 - width_ctri / 2),
                        new XPoint(c_offsetX + width_ctri, c_offsetY - width_ctri / 2)
                    };
                    this.drawPolygon(new XSolidBrush(grafColor3), points);

                    // c_width2 / 2 equals width_ctri (3), so this line point matches the triangle
                    // centre used in page1LineGraph.
                    cPoints[row].X = c_offsetX + c_width2 / 2;
                    cPoints[row].Y = c_offsetY + c_width2 / 2;
                }
                c_offsetX += c_width3;
            }
            XPen cPen = new XPen(grafColor3) { Width = 1, DashStyle = XDashStyle.Dash, DashPattern = new double[] { 3, 3 } };
            this.drawExponentLines(cPen, cPoints);
        }

        /// <summary>
        /// 所見を出力する。
        /// </summary>
        /// <param name="assessmentAJObj">A</param>
        /// <param name="bikoDictJObj">備考表</param>
        private void page2A(JObject assessmentAJObj, JObject bikoDictJObj)
        {
            // Each A key maps to a dictionary of named cell values; a missing row key or cell name
            // throws KeyNotFoundException.
            Dictionary<string, Dictionary<string, string>> assessmentA1Dict = JsonConvert.DeserializeObject<Dictionary<string, Dictionary<string, string>>>(assessmentAJObj.ToString());
            string[] keyAry = { "A1達成", "A1合格", "A1比率", "A2達成", "A2合格", "A2比率" };
            string bikoString = "";
            // Six rows from y = 203, each with four cells from x = 154.5 that are 26, 26, 26 and
            // 43 wide.
            double x, y = 203, width, height = 17;
            for (int row = 0; row < 6; row++)
            {
                string key = keyAry[row];

                Dictionary<string, string> aryData1 = assessmentA1Dict[key];
                x = 154.5;

                width = 26;
                this.drawString(aryData1["soten"], new XRect(x, y, width, height));

                x += width;
                width = 26;
                this.drawString(aryData1["hyokaten"], new XRect(x, y, width, height));

                x += width;
                width = 26;
                this.drawString(aryData1["parcentile"], new XRect(x, y, width, height));

                x += width;
                width = 43;
                this.drawString(aryData1["testAge"], new XRect(x, y, width, height));

                y += height;
            }

            //備考は全部記載して欲しいため、バランスをとる。
            bikoString = "";
            // Each remark that is present is appended, and A1 is followed by a newline. With only
            // A2 the block starts with A2, and with only A1 it ends in a newline.
            if (bikoDictJObj.ContainsKey("A1"))
            {
                bikoString += bikoDictJObj["A1"].ToString() + "\n";
            }
            if (bikoDictJObj.ContainsKey("A2"))
            {
                bikoString += bikoDictJObj["A2"].ToString();
            }
            // The remarks box sits to the right of the table at (335, 192), 190 wide and 100 high.
            this.drawText(bikoString, new XRect(335, 192, 190, 100));
        }

        /// <summary>
        /// 所見を出力する。
        /// </summary>
        /// <param name="assessmentBJObj">B</param>
        /// <param name="assessmentDiffJObj">差分表示結果</param>
        /// <param name="bikoDictJObj">備考表</param>
        private void page2B(JObject assessmentBJObj, JObject assessmentDiffJObj, JObject bikoDictJObj)
        {
            // Rows with 割増あり come first, then the 割増なし rows, each group in B1 to B4 order.
            Dictionary<string, Dictionary<string, string>> assessmentBDict = JsonConvert.DeserializeObject<Dictionary<string, Dictionary<string, string>>>(assessmentBJObj.ToString());
            string[] keyAry = { "B1割増あり", "B2割増あり", "B3割増あり", "B4割増あり",
                                "B1割増なし", "B2割増なし", "B3割増なし", "B4割増なし" };
            string bikoString = "";
            // Eight rows of 17 run from y = 426 to 562. Each row has fifteen cells from x = 154.5,
            // and their widths add up to 397, ending at 551.5.
            double x, y = 426, width, height = 17;
            for (int row = 0; row < 8; row++)
            {
                string key = keyAry[row];

                Dictionary<string, string> aryData1 = assessmentBDict[key];
                x = 154.5;

                width = 24;
                this.drawString(aryData1["soten"], new XRect(x, y, width, height));

                x += width;
                width = 23;
                this.drawString(aryData1["hyokaten"], new XRect(x, y, width, height));

                x += width;
                width = 23;
                this.drawString(aryData1["parcentile"], new XRect(x, y, width, height));

                x += width;
                width = 43;
                this.drawString(aryData1["testAge"], new XRect(x, y, width, height));

                x += width;
                width = 23;
                this.drawString(aryData1["countNum"], new XRect(x, y, width, height));

                x += width;
                width = 22;
                this.drawString(aryData1["noReaction"], new XRect(x, y, width, height));

                x += width;
                width = 22;
                this.drawString(aryData1["falseNum"], new XRect(x, y, width, height));

                x += width;
                width = 25;
                this.drawString(aryData1["correctPercent"], new XRect(x, y, width, height));

                x += width;
                width = 32;
                this.drawString(aryData1["appearanceRate"], new XRect(x, y, width, height));

                x += width;
                width = 25;
                this.drawString(aryData1["reactionMax"], new XRect(x, y, width, height));

                x += width;
                width = 25;
                this.drawString(aryData1["reactionMin"], new XRect(x, y, width, height));

                x += width;
                width = 25;
                this.drawString(aryData1["reactionAve"], new XRect(x, y, width, height));

                x += width;
                width = 25;
                this.drawString(aryData1["reactionSE"], new XRect(x, y, width, height));

                x += width;
                width = 25;
                this.drawString(aryData1["reactionCV"], new XRect(x, y, width, height));

                x += width;
                width = 35;
                this.drawString(aryData1["reactionAppearanceRate"], new XRect(x, y, width, height));

                y += height;
            }

            //差分表示結果。
            double b_x = 172, b_y = 608, b_width1 = 88, b_width2 = 30, b_width3 = height;
            // Seven comparison rows start at (172, 608), each a label 88 wide and a value 30 wide.
            // The keys go r5, r6, r7 and then r1 to r4, so that is the order down the page. A
            // missing key makes the indexer return null, and ToString then throws.
            this.drawString(assessmentDiffJObj["b_r5_1"].ToString(), new XRect(b_x, b_y, b_width1, b_width3));
            this.drawString(assessmentDiffJObj["b_r5_2"].ToString(), new XRect(b_x + b_width1, b_y, b_width2, b_width3));
            b_y += b_width3;
            this.drawString(assessmentDiffJObj["b_r6_1"].ToString(), new XRect(b_x, b_y, b_width1, b_width3));
            this.drawString(assessmentDiffJObj["b_r6_2"].ToString(), new XRect(b_x + b_width1, b_y, b_width2, b_width3));
            b_y += b_width3;
            this.drawString(assessmentDiffJObj["b_r7_1"].ToString(), new XRect(b_x, b_y, b_width1, b_width3));
            this.drawString(assessmentDiffJObj["b_r7_2"].ToString(), new XRect(b_x + b_width1, b_y, b_width2, b_width3));
            b_y += b_width3;
            this.drawString(assessmentDiffJObj["b_r1_1"].ToString(), new XRect(b_x, b_y, b_width1, b_width3));
            this.drawString(assessmentDiffJObj["b_r1_2"].ToString(), new XRect(b_x + b_width1, b_y, b_width2, b_width3));
            b_y += b_width3;
            this.drawString(assessmentDiffJObj["b_r2_1"].ToString(), new XRect(b_x, b_y, b_width1, b_width3));
            this.drawString(assessmentDiffJObj["b_r2_2"].ToString(), new XRect(b_x + b_width1, b_y, b_width2, b_width3));
            b_y += b_width3;
            this.drawString(assessmentDiffJObj["b_r3_1"].ToString(), new XRect(b_x, b_y, b_width1, b_width3));
            this.drawString(assessmentDiffJObj["b_r3_2"].ToString(), new XRect(b_x + b_width1, b_y, b_width2, b_width3));
            b_y += b_width3;
            this.drawString(assessmentDiffJObj["b_r4_1"].ToString(), new XRect(b_x, b_y, b_width1, b_width3));
            this.drawString(assessmentDiffJObj["b_r4_2"].ToString(), new XRect(b_x + b_width1, b_y, b_width2, b_width3));

            //備考は全部記載して欲しいため、バランスをとる。
            bikoString = "";
            // The B, B3 and B4 remarks are chained in that order, each present one separated by a
            // newline.
            if (bikoDictJObj.ContainsKey("B"))
            {
                bikoString += bikoDictJObj["B"] + "\n";
            }
            if (bikoDictJObj.ContainsKey("B3"))
            {
                bikoString += bikoDictJObj["B3"] + "\n";
            }
            if (bikoDictJObj.ContainsKey("B4"))
            {
                bikoString += bikoDictJObj["B4"];
            }
            // The remarks box sits beside the comparison rows at (335, 595), 192 wide and 120
            // high.
            this.drawText(bikoString, new XRect(335, 595, 192, 120));
        }
        
        /// <summary>
        /// 所見を出力する。
        /// </summary>
        /// <param name="assessmentCJObj">C</param>
        /// <param name="assessmentDiffJObj">差分表示結果</param>
        /// <param name="bikoDictJObj">備考表</param>
        private void page3C(JObject assessmentCJObj, JObject assessmentDiffJObj, JObject bikoDictJObj)
        {
            // The loop below runs for six rows, so only the C1 to C3 entries of keyAry are drawn.
            Dictionary<string, Dictionary<string, string>> assessmentCDict = JsonConvert.DeserializeObject<Dictionary<string, Dictionary<string, string>>>(assessmentCJObj.ToString());
            string[] keyAry = { "C11分間達成", "C11分間合格", "C21分間達成", "C21分間合格", "C31分間達成", "C31分間合格", "C41分間達成", "C41分間合格" };
            // The second loop below runs for three rows, so only the first three of these keys are
            // drawn.
            string[] keyAry2 = { "C120問", "C220問", "C320問", "C420問" };
            double x, y = 220, width, height = 17;
            for (int row = 0; row < 6; row++)
            {
                string key = keyAry[row];

                Dictionary<string, string> aryData1 = assessmentCDict[key];
                x = 155;
                width = 29;
                this.drawString(aryData1["soten"], new XRect(x, y, width, height));

                x += width;
                width = 35;
                this.drawString(aryData1["hyokaten"], new XRect(x, y, width, height));

                x += width;
                width = 37;
                this.drawString(aryData1["parcentile"], new XRect(x, y, width, height));

                x += width;
                width = 44;
                this.drawString(aryData1["testAge"], new XRect(x, y, width, height));

                // Odd rows are the second row of each pair. Their extra cells start one row higher
                // and are two rows tall, so each value is centred across the pair; row 1 at y =
                // 237, for example, draws these cells from 220 to 254.
                if (row % 2 == 1)
                {
                    x += width;
                    width = 28;
                    this.drawString(aryData1["falseNum"], new XRect(x, y - height, width, height * 2));

                    x += width;
                    width = 35;
                    this.drawString(aryData1["correctPercent"], new XRect(x, y - height, width, height * 2));

                    x += width;
                    width = 34;
                    this.drawString(aryData1["appearanceRate"], new XRect(x, y - height, width, height * 2));

                    x += width;
                    width = 25;
                    this.drawString(aryData1["reactionMax"], new XRect(x, y - height, width, height * 2));

                    x += width;
                    width = 25;
                    this.drawString(aryData1["reactionMin"], new XRect(x, y - height, width, height * 2));

                    x += width;
                    width = 25;
                    this.drawString(aryData1["reactionAve"], new XRect(x, y - height, width, height * 2));

                    x += width;
                    width = 25;
                    this.drawString(aryData1["reactionSE"], new XRect(x, y - height, width, height * 2));

                    x += width;
                    width = 25;
                    this.drawString(aryData1["reactionCV"], new XRect(x, y - height, width, height * 2));

                    x += width;
                    width = 30;
                    this.drawString(aryData1["reactionAppearanceRate"], new XRect(x, y - height, width, height * 2));
                }

                y += height;
            }

            // Three rows from y = 384, each with six cells from x = 155 that are 26, 35, 25, 25,
            // 25 and 33 wide.
            double d_x, d_y1 = 384, width3, height2 = 17;
            for (int row = 0; row < 3; row++)
            {
                string key2 = keyAry2[row];

                Dictionary<string, string> aryData2 = assessmentCDict[key2];

                d_x = 155;
                width3 = 26;
                this.drawString(aryData2["soten"], new XRect(d_x, d_y1, width3, height2));

                d_x += width3;
                width3 = 35;
                this.drawString(aryData2["appearanceRate"], new XRect(d_x, d_y1, width3, height2));

                d_x += width3;
                width3 = 25;
                this.drawString(aryData2["reactionAve"], new XRect(d_x, d_y1, width3, height2));

                d_x += width3;
                width3 = 25;
                this.drawString(aryData2["reactionSE"], new XRect(d_x, d_y1, width3, height2));

                d_x += width3;
                width3 = 25;
                this.drawString(aryData2["reactionCV"], new XRect(d_x, d_y1, width3, height2));
                d_x += width3;
                width3 = 33;
                this.drawString(aryData2["reactionAppearanceRate"], new XRect(d_x, d_y1, width3, height2));
                d_y1 += height2;
            }

            //差分表示結果。
            double c_x = 172, c_y = 480, c_width1 = 108, c_width2 = 45, c_width3 = height;
            // Two comparison rows at (172, 480), with a label 108 wide and a value 45 wide, each
            // 17 high.
            this.drawString(assessmentDiffJObj["c_r1_1"].ToString(), new XRect(c_x, c_y, c_width1, c_width3));
            this.drawString(assessmentDiffJObj["c_r1_2"].ToString(), new XRect(c_x + c_width1, c_y, c_width2, c_width3));
            c_y += c_width3;
            this.drawString(assessmentDiffJObj["c_r2_1"].ToString(), new XRect(c_x, c_y, c_width1, c_width3));
            this.drawString(assessmentDiffJObj["c_r2_2"].ToString(), new XRect(c_x + c_width1, c_y, c_width2, c_width3));

            //備考出力
            string bikoString = "";
            // The C1, C2 and C3 remarks each end with a newline when present.
            if (bikoDictJObj.ContainsKey("C1"))
            {
                bikoString += bikoDictJObj["C1"] + "\n";
            }
            if (bikoDictJObj.ContainsKey("C2"))
            {
                bikoString += bikoDictJObj["C2"] + "\n";
            }
            if (bikoDictJObj.ContainsKey("C3"))
            {
                bikoString += bikoDictJObj["C3"] + "\n";
            }

            this.drawText(bikoString, new XRect(343, 387, 192, 124));
        }

        /// <summary>
        /// 所見を出力する。
        /// </summary>
        /// <param name="assessmentCJObj">C</param>
        /// <param name="assessmentD1JObj">D1</param>
        /// <param name="assessmentD2JObj">D2</param>
        /// <param name="assessmentEJObj">E</param>
        /// <param name="assessmentDiffJObj">差分表示結果</param>
        /// <param name="bikoDictJObj">備考表</param>
        private void page4CDE(JObject assessmentCJObj, JObject assessmentD1JObj, JObject assessmentD2JObj, JObject assessmentEJObj, JObject assessmentDiffJObj, JObject bikoDictJObj)
        {
            // The whole C section is parsed again here, but only its C4 entry is read.
            Dictionary<string, Dictionary<string, string>> assessmentCDict = JsonConvert.DeserializeObject<Dictionary<string, Dictionary<string, string>>>(assessmentCJObj.ToString());
            Dictionary<string, string> assessmentD1Dict = JsonConvert.DeserializeObject<Dictionary<string, string>>(assessmentD1JObj.ToString());
            Dictionary<string, string> assessmentD2Dict = JsonConvert.DeserializeObject<Dictionary<string, string>>(assessmentD2JObj.ToString());
            Dictionary<string, string> assessmentEDict = JsonConvert.DeserializeObject<Dictionary<string, string>>(assessmentEJObj.ToString());

            // C4 and D1 share one column layout, so they go into one map and are drawn by a single
            // loop. Both must contain soten, hyokaten, parcentile, testAge, countNum, noReaction
            // and falseNum.
            Dictionary<string, Dictionary<string, string>> aryD1 = new Dictionary<string, Dictionary<string, string>>();

            aryD1.Add("C4", assessmentCDict["C4"]);
            aryD1.Add("D1", assessmentD1Dict);

            string[] keyAry = { "C4", "D1" };
            // Two rows at y = 203 and 220, each with seven cells from x = 159.
            double c_x, c_y1 = 203, width, height = 17;
            for (int row = 0; row < 2; row++)
            {
                string key = keyAry[row];

                var aryData1 = aryD1[key];
                c_x = 159;
                width = 26;
                this.drawString(aryData1["soten"], new XRect(c_x, c_y1, width, height));

                c_x += width;
                width = 26;
                this.drawString(aryData1["hyokaten"], new XRect(c_x, c_y1, width, height));

                c_x += width;
                width = 26;
                this.drawString(aryData1["parcentile"], new XRect(c_x, c_y1, width, height));

                c_x += width;
                width = 50;
                this.drawString(aryData1["testAge"], new XRect(c_x, c_y1, width, height));

                c_x += width;
                width = 27;
                this.drawString(aryData1["countNum"], new XRect(c_x, c_y1, width, height));

                c_x += width;
                width = 27;
                this.drawString(aryData1["noReaction"], new XRect(c_x, c_y1, width, height));

                c_x += width;
                width = 27;
                this.drawString(aryData1["falseNum"], new XRect(c_x, c_y1, width, height));

                c_y1 += height;
            }

            double d_x, d_y1 = 303, width2, height2 = 17;
            // Runs exactly once. The D2 row sits at y = 303 with eight cells that end with the
            // four total counts; its widths add up to 236, ending at x = 395.
            for (int row = 0; row < 1; row++)
            {
                d_x = 159;
                width2 = 26;
                this.drawString(assessmentD2Dict["soten"], new XRect(d_x, d_y1, width2, height2));

                d_x += width2;
                width2 = 26;
                this.drawString(assessmentD2Dict["hyokaten"], new XRect(d_x, d_y1, width2, height2));

                d_x += width2;
                width2 = 26;
                this.drawString(assessmentD2Dict["parcentile"], new XRect(d_x, d_y1, width2, height2));

                d_x += width2;
                width2 = 50;
                this.drawString(assessmentD2Dict["testAge"], new XRect(d_x, d_y1, width2, height2));

                d_x += width2;
                width2 = 27;
                this.drawString(assessmentD2Dict["totalCorrectNum"], new XRect(d_x, d_y1, width2, height2));

                d_x += width2;
                width2 = 27;
                this.drawString(assessmentD2Dict["totalSelectNum"], new XRect(d_x, d_y1, width2, height2));

                d_x += width2;
                width2 = 27;
                this.drawString(assessmentD2Dict["totalOverNum"], new XRect(d_x, d_y1, width2, height2));

                d_x += width2;
                width2 = 27;
                this.drawString(assessmentD2Dict["totalFalseNum"], new XRect(d_x, d_y1, width2, height2));

                d_y1 += height2;
            }

            string bikoString = "";
            double c3_x = 0, c3_y = 303, width3 = 26, height3 = 17;
            // Draws a 4 × 4 grid of the D2 values q1_1 to q4_4 at x = 441, one row per question
            // and four 26-wide cells. It starts at the same y = 303 as the D2 row.
            for (int row = 0; row < 4; row++)
            {
                c3_x = 441;
                string key = "q" + (row + 1);
                this.drawString(assessmentD2Dict[key + "_1"], new XRect(c3_x, c3_y, width3, height3));
                c3_x += width3;
                this.drawString(assessmentD2Dict[key + "_2"], new XRect(c3_x, c3_y, width3, height3));
                c3_x += width3;
                this.drawString(assessmentD2Dict[key + "_3"], new XRect(c3_x, c3_y, width3, height3));
                c3_x += width3;
                this.drawString(assessmentD2Dict[key + "_4"], new XRect(c3_x, c3_y, width3, height3));
                c3_y += height3;
            }

            double e_x, e_y1 = 439, width4, height4 = 17;
            // Also runs once. The WA variant of E goes at y = 439 and the plain variant one row
            // lower at 456, each with four cells from x = 159.
            for (int row = 0; row < 1; row++)
            {
                e_x = 159;
                width4 = 26;
                this.drawString(assessmentEDict["sotenWA"], new XRect(e_x, e_y1, width4, height4));

                e_x += width4;
                width4 = 26;
                this.drawString(assessmentEDict["hyokatenWA"], new XRect(e_x, e_y1, width4, height4));

                e_x += width4;
                width4 = 26;
                this.drawString(assessmentEDict["parcentileWA"], new XRect(e_x, e_y1, width4, height4));

                e_x += width4;
                width4 = 41;
                this.drawString(assessmentEDict["testAgeWA"], new XRect(e_x, e_y1, width4, height4));

                e_y1 += height4;
                e_x = 159;
                width4 = 26;
                this.drawString(assessmentEDict["soten"], new XRect(e_x, e_y1, width4, height4));

                e_x += width4;
                width4 = 26;
                this.drawString(assessmentEDict["hyokaten"], new XRect(e_x, e_y1, width4, height4));

                e_x += width4;
                width4 = 26;
                this.drawString(assessmentEDict["parcentile"], new XRect(e_x, e_y1, width4, height4));

                e_x += width4;
                width4 = 41;
                this.drawString(assessmentEDict["testAge"], new XRect(e_x, e_y1, width4, height4));
            }

            // The per-question E grid is drawn only when assessmentComp's E entry is the string
            // "9"; any other value leaves that area empty. A missing E key throws
            // KeyNotFoundException.
            if (assessmentComp["E"].Equals("9"))
            {
                double x = 104.5, y;
                // Sixteen column widths for the questions e_q1 to e_q16. They add up to 443.4,
                // which takes the grid from x = 104.5 to 547.9, and each column's x is the running
                // sum of the earlier widths.
                double[] width5 = { 25.5, 25, 24.5, 24.5, 25, 25.7, 25.9, 26, 26.5, 30.3, 30.3, 30.3, 30.3, 30.3, 30.3, 33 };
                height = 17;
                for (int row = 0; row < 16; row++)
                {
                    // y is reset for every column because the grid is filled column by column,
                    // four rows down from 516.5.
                    y = 516.5;
                    string key = "e_q" + (row + 1);
                    width4 = width5[row];
                    string maru = "";
                    // For the first row, "-1" prints －, and the sixteenth column (row == 15)
                    // prints its raw value. Otherwise "1" prints 〇 and "0" prints ×, and anything
                    // else leaves the cell blank. So e_q3_1 = "1" gives 〇, but e_q16_1 = "1" gives
                    // 1.
                    if (assessmentEDict[key + "_1"].Equals("-1"))
                    {
                        maru = "－";
                    }
                    else if (row == 15)
                    {
                        maru = assessmentEDict[key + "_1"];
                    }
                    else if (assessmentEDict[key + "_1"].Equals("1"))
                    {
                        maru = "〇";
                    }
                    else if (assessmentEDict[key + "_1"].Equals("0"))
                    {
                        maru = "×";
                    }
                    this.drawString(maru, new XRect(x, y, width4, height));
                    y += height;
                    // The other three rows only map "-1" to －; any other value is printed as it
                    // is.
                    this.drawString(assessmentEDict[key + "_2"].Equals("-1") ? "－" : assessmentEDict[key + "_2"], new XRect(x, y, width4, height));
                    y += height;
                    this.drawString(assessmentEDict[key + "_3"].Equals("-1") ? "－" : assessmentEDict[key + "_3"], new XRect(x, y, width4, height));
                    y += height;
                    this.drawString(assessmentEDict[key + "_4"].Equals("-1") ? "－" : assessmentEDict[key + "_4"], new XRect(x, y, width4, height));
                    x += width4;
                }
            }

            //差分表示結果。
            double b_x = 175, b_y = 651, b_width1 = 105, b_width2 = 37, b_width3 = height;
            // Two comparison rows for d_r1 and e_r1 at (175, 651); b_width3 takes the height of 17
            // set above.
            this.drawString(assessmentDiffJObj["d_r1_1"].ToString(), new XRect(b_x, b_y, b_width1, b_width3));
            this.drawString(assessmentDiffJObj["d_r1_2"].ToString(), new XRect(b_x + b_width1, b_y, b_width2, b_width3));
            b_y += b_width3;
            this.drawString(assessmentDiffJObj["e_r1_1"].ToString(), new XRect(b_x, b_y, b_width1, b_width3));
            this.drawString(assessmentDiffJObj["e_r1_2"].ToString(), new XRect(b_x + b_width1, b_y, b_width2, b_width3));

            //備考は全部記載して欲しいため、バランスをとる。
            bikoString = "";
            // The remarks for C4, D1, D2 and E are appended in that order, each ending with a
            // newline.
            if (bikoDictJObj.ContainsKey("C4"))
            {
                bikoString += bikoDictJObj["C4"] + "\n";
            }
            if (bikoDictJObj.ContainsKey("D1"))
            {
                bikoString += bikoDictJObj["D1"] + "\n";
            }
            if (bikoDictJObj.ContainsKey("D2"))
            {
                bikoString += bikoDictJObj["D2"] + "\n";
            }
            if (bikoDictJObj.ContainsKey("E"))
            {
                bikoString += bikoDictJObj["E"] + "\n";
            }
            this.drawText(bikoString, new XRect(348, 634, 195, 125));
        }

        /// <summary>
        /// お勧めの取組を出力する。
        /// </summary>
        /// <param name="recommendTraining">お勧めの取組</param>
        public void page5RecommendTraining(Dictionary<string, string> recommendTraining)
        {
            // Draws through the graphics field, so it must already point at a page, which
            // createPDF arranges. All six flag keys must be present, and each is compared with the
            // exact strings "true" and "false".
            double x = 30;
            // Each DrawImage call below takes x, y, width and height in that order. Here width2,
            // c_x and d_x are stamp x positions, b_y and e_y are stamp rows, and width4, x2 and x3
            // are overlay x positions, with f_x as their y and height4 by height5 as their size.
            double y = 320;
            double width = 538;
            double height = 465;
            double b_y = 520;
            double e_y = 753;
            double width2 = 88;
            double height2 = 24;
            double c_x = 271;
            double d_x = 454;
            double width3 = 57;
            double f_x = 385;
            double width4 = 40;
            double height4 = 156;
            double x2 = 221;
            double x3 = 402;
            double height5 = 400;

            // オススメトレーニングがない場合
            if (recommendTraining["iraira"].Equals("false") &&
                recommendTraining["pencil"].Equals("false") &&
                recommendTraining["mikurabe"].Equals("false") &&
                recommendTraining["masu"].Equals("false") &&
                recommendTraining["poipoi"].Equals("false") &&
                recommendTraining["katati"].Equals("false"))
            {
                // Reached only when all six flags are exactly "false"; a single image then fills
                // 538 by 465 at (30, 320). A flag with any other spelling, such as "False", fails
                // this test and goes to the other branch.
                string path = "pack://application:,,,/Resources/img/opinion/no-osusume.png";
                using (Stream st = Application.GetResourceStream(new Uri(path)).Stream)
                using (XImage image = XImage.FromStream(st))
                {
                    graphics.DrawImage(image, new XRect(x, y, width, height));
                }
            }
            else // オススメトレーニングある場合
            {
                // The same stamp image is placed for each flag that is exactly "true". The pairs
                // iraira/pencil, mikurabe/masu and poipoi/katati sit at x = 88, 271 and 454, the
                // first of each pair at y = 520 and the second at y = 753, each stamp 57 by 24.
                string path2 = "pack://application:,,,/Resources/img/opinion/reccommend.png";
                using (Stream st = Application.GetResourceStream(new Uri(path2)).Stream)
                using (XImage image = XImage.FromStream(st))
                {
                    // オススメトレーニング①を表示する
                    if (recommendTraining["iraira"].Equals("true"))
                    {
                        graphics.DrawImage(image, new XRect(width2, b_y, width3, height2));
                    }

                    // オススメトレーニング②を表示する
                    if (recommendTraining["pencil"].Equals("true"))
                    {
                        graphics.DrawImage(image, new XRect(width2, e_y, width3, height2));
                    }

                    // オススメトレーニング③を表示する
                    if (recommendTraining["mikurabe"].Equals("true"))
                    {
                        graphics.DrawImage(image, new XRect(c_x, b_y, width3, height2));
                    }

                    // オススメトレーニング④を表示する
                    if (recommendTraining["masu"].Equals("true"))
                    {
                        graphics.DrawImage(image, new XRect(c_x, e_y, width3, height2));
                    }

                    // オススメトレーニング⑤を表示する
                    if (recommendTraining["poipoi"].Equals("true"))
                    {
                        graphics.DrawImage(image, new XRect(d_x, b_y, width3, height2));
                    }

                    // オススメトレーニング⑥を表示する
                    if (recommendTraining["katati"].Equals("true"))
                    {
                        graphics.DrawImage(image, new XRect(d_x, e_y, width3, height2));
                    }

                    // オススメトレーニング①②が無い場合
                    if (recommendTraining["iraira"].Equals("false") &&
                        recommendTraining["pencil"].Equals("false"))
                    {
                        // When both flags of the left pair are "false", a 156 by 400 overlay is
                        // drawn at (40, 385) over that column.
                        string path3 = "pack://application:,,,/Resources/img/opinion/hidari.png";
                        using (Stream hidariStream = Application.GetResourceStream(new Uri(path3)).Stream)
                        using (XImage hidariImage = XImage.FromStream(hidariStream))
                        {
                            graphics.DrawImage(hidariImage, new XRect(width4, f_x, height4, height5));
                        }
                    }

                    // オススメトレーニング③④が無い場合
                    if (recommendTraining["mikurabe"].Equals("false") &&
                        recommendTraining["masu"].Equals("false"))
                    {
                        // The middle pair gets its own overlay at x = 221, under the same
                        // both-"false" rule.
                        string path4 = "pack://application:,,,/Resources/img/opinion/manaka.png";
                        using (Stream manakaStream = Application.GetResourceStream(new Uri(path4)).Stream)
                        using (XImage manakaImage = XImage.FromStream(manakaStream))
                        {
                            graphics.DrawImage(manakaImage, new XRect(x2, f_x, height4, height5));
                        }
                    }

                    // オススメトレーニング⑤⑥が無い場合
                    if (recommendTraining["poipoi"].Equals("false") &&
                        recommendTraining["katati"].Equals("false"))
                    {
                        // The right pair gets its overlay at x = 402. Each image and stream is
                        // disposed right after use by its using block.
                        string path5 = "pack://application:,,,/Resources/img/opinion/migi.png";
                        using (Stream migiStream = Application.GetResourceStream(new Uri(path5)).Stream)
                        using (XImage migiImage = XImage.FromStream(migiStream))
                        {
                            graphics.DrawImage(migiImage, new XRect(x3, f_x, height4, height5));
                        }
                    }
                }
            }
        }
    }
}
