/*
 * Reduces a keyed set of per-section values into one record of five totals. getConversion parses
 * chosen string fields from fixed dictionary keys, adds them per total and writes each total back
 * as a string. A total is written only if at least one of its sources was non-empty; otherwise it
 * stays "", so "" and "0" mean different things in the result.
 */
using System;
using System.Collections.Generic;
using System.Runtime.Serialization;

namespace opinion.Lib.dto.opinion {
    /// <summary>
    /// Its five public fields are serialized under matching keys. The class serves as both the
    /// input values and the output of getConversion.
    /// </summary>
    [DataContract]
    public class OpinionOutputConversionValues :OpinionOutputTableValuesBase {
		[DataMember(Name="ecai")]
        public string ecai = "";
		[DataMember(Name="ecgi")]
        public string ecgi = "";
		[DataMember(Name="vai")]
        public string vai = "";
		[DataMember(Name="vpsi")]
        public string vpsi = "";
		[DataMember(Name="vaai")]
        public string vaai = "";

        /// <summary>
        /// Every listed key must exist, or the indexer throws KeyNotFoundException. Each non-empty
        /// field must parse as an Int32, or Int32.Parse throws, and a null entry fails on the field
        /// access. The dictionary is only read.
        /// </summary>
        public static OpinionOutputConversionValues getConversion(Dictionary<string, OpinionOutputConversionValues> dic) {
            
            OpinionOutputConversionValues conversionData = new OpinionOutputConversionValues();

            int sumECAI = 0;
            int sumECGI = 0;
            int sumVAI = 0;
            int sumVPSI = 0;
            int sumVAAI = 0;
            // These flags track whether any source for a total was non-empty, because a sum of 0
            // alone cannot tell "0" inputs from no inputs.
            bool isSetECAI = false;
            bool isSetECGI = false;
            bool isSetVAI = false;
            bool isSetVPSI = false;
            bool isSetVAAI = false;

            // For example, A1合格.ecgi "12" and A2合格.ecgi "" give ecgi "12"; with both empty, ecgi
            // stays "".
            if (!string.IsNullOrEmpty(dic["A1合格"].ecgi)) {
                sumECGI += Int32.Parse(dic["A1合格"].ecgi);
                isSetECGI = true;
            }
            if (!string.IsNullOrEmpty(dic["A2合格"].ecgi)) {
                sumECGI += Int32.Parse(dic["A2合格"].ecgi);
                isSetECGI = true;
            }


            if (!string.IsNullOrEmpty(dic["A1比率"].ecai)) {
                sumECAI += Int32.Parse(dic["A1比率"].ecai);
                isSetECAI = true;
            }
            if (!string.IsNullOrEmpty(dic["A2比率"].ecai)) {
                sumECAI += Int32.Parse(dic["A2比率"].ecai);
                isSetECAI = true;
            }

            if (!string.IsNullOrEmpty(dic["B1"].vai)) {
                sumVAI += Int32.Parse(dic["B1"].vai);
                isSetVAI = true;
            }
            if (!string.IsNullOrEmpty(dic["B2"].vai)) {
                sumVAI += Int32.Parse(dic["B2"].vai);
                isSetVAI = true;
            }

            if (!string.IsNullOrEmpty(dic["C1"].vpsi)) {
                sumVPSI += Int32.Parse(dic["C1"].vpsi);
                isSetVPSI = true;
            }
            if (!string.IsNullOrEmpty(dic["C2"].vpsi)) {
                sumVPSI += Int32.Parse(dic["C2"].vpsi);
                isSetVPSI = true;
            }
            if (!string.IsNullOrEmpty(dic["C3"].vpsi)) {
                sumVPSI += Int32.Parse(dic["C3"].vpsi);
                isSetVPSI = true;
            }


            // This total draws on four keys, and it takes C4 from the vaai field while C1 to C3
            // feed vpsi.
            if (!string.IsNullOrEmpty(dic["C4"].vaai)) {
                sumVAAI += Int32.Parse(dic["C4"].vaai);
               isSetVAAI = true;
            }
            if (!string.IsNullOrEmpty(dic["D1"].vaai)) {
                sumVAAI += Int32.Parse(dic["D1"].vaai);
               isSetVAAI = true;
            }
            if (!string.IsNullOrEmpty(dic["D2"].vaai)) {
                sumVAAI += Int32.Parse(dic["D2"].vaai);
               isSetVAAI = true;
            }
            if (!string.IsNullOrEmpty(dic["E"].vaai)) {
                sumVAAI += Int32.Parse(dic["E"].vaai);
               isSetVAAI = true;
            }

            // Additions run unchecked by default, so totals past Int32.MaxValue wrap to negative
            // before being written.
            if (isSetECAI) {
                conversionData.ecai = sumECAI.ToString();
            }
            if (isSetECGI) {
                conversionData.ecgi = sumECGI.ToString();
            }
            if (isSetVAI) {
                conversionData.vai = sumVAI.ToString();
            }
            if (isSetVPSI) {
                conversionData.vpsi = sumVPSI.ToString();
            }
            if (isSetVAAI) {
                conversionData.vaai = sumVAAI.ToString();
            }


            return conversionData;
        }
    }
}
