using System;
using System.IO;
using opinion.Lib;
using PdfSharp;
using PdfSharp.Fonts;
using PdfSharp.Pdf;
using WAVES.src.common.opinion;

namespace ReportExample
{
    /// <summary>
    /// The libraries' example: the sample assessment result and norm tables in data/ become a
    /// report JSON (opinionLib) and a PDF report (OutputPdf) in the output folder.
    /// </summary>
    class Program
    {
        static void Main(string[] args)
        {
            string dir = AppDomain.CurrentDomain.BaseDirectory;
            string reportFile = Path.Combine(dir, "report.json");
            string pdfFile = Path.Combine(dir, "report.pdf");

            // The tables folder is joined to the file names as it is, so it ends in a separator.
            opinionLib.opinionExecute(dir + "data/tables/", dir + "data/assessmentResult.json", reportFile);

            GlobalFontSettings.FontResolver = new JapaneseFontResolver();
            new OutputPdf().createPDF(reportFile, pdfFile, blankTemplate(), false);

            Console.WriteLine("report: " + reportFile);
            Console.WriteLine("pdf:    " + pdfFile);
        }

        /// <summary>
        /// Stands in for the application's template.pdf: five blank A4 portrait pages.
        /// </summary>
        static PdfDocument blankTemplate()
        {
            var document = new PdfDocument();
            for (int i = 0; i < 5; i++)
            {
                document.AddPage().Size = PageSize.A4;
            }
            return document;
        }
    }
}
