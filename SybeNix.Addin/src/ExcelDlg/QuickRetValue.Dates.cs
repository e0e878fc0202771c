/*
 * Converts dates in the current Excel selection and reports the clock in China Standard Time. The
 * first command reads each selected cell as text or a date and writes its Chinese lunisolar date
 * into the cell to its right. The second rewrites each non-formula cell in place, putting dates in
 * year年month月day日 form. Text dates are found with a regex covering four layouts, then parsed
 * exactly with the invariant culture. The last command only shows a message box.
 */
using Microsoft.Office.Interop.Excel;
using System;
using System.Collections.Generic;
using System.Globalization;
using System.Text.RegularExpressions;
using System.Windows.Forms;

namespace SybeNix.Addin.ExcelDlg
{
    partial class QuickRetValue
    {
        /// <summary>
        /// Each cell whose value is text or a DateTime is converted, and the result goes into the
        /// same row one column to the right. Cells holding numbers, booleans or nothing are
        /// skipped. Formula cells are read by their computed value.
        /// </summary>
        internal void DateGongLiConvNongLi()
        {
            Microsoft.Office.Interop.Excel.Range selRange = _excelApp.Selection as Microsoft.Office.Interop.Excel.Range;
            if (selRange == null)
            {
                return;
            }

            foreach (Microsoft.Office.Interop.Excel.Range cell in selRange.Cells)
            {
                
                if (cell!= null && cell.Value != null)
                {
                    // Cells on the whole row are indexed relative to that row, so [1, Column + 1]
                    // is the neighbouring cell. An empty result still overwrites that neighbour.
                    var RetValueRange = cell.EntireRow;
                    string RetValue = "";
                    if (cell.Value is string)
                    {
                        RetValue = ExtraDate(cell.Value);
                        RetValueRange.Cells[1,cell.Column+1].Value = RetValue;
                    }
                    else if (cell.Value is DateTime)
                    {
                        DateTime dateTime = cell.Value;
                        RetValue = DateConv(dateTime);
                        RetValueRange.Cells[1, cell.Column + 1].Value = RetValue;
                    }
                }    
            }
        }
        /// <summary>
        /// Returns the lunisolar form of the first date found in the text, or an empty string when
        /// no pattern matches.
        /// </summary>
        string ExtraDate(string strText)
        {
            DateTime date = new DateTime();
            string dateString = "";
            Regex r = new Regex(@"(\d{4}年\d{1,2}月\d{1,2}日|\d{4}-\d{1,2}-\d{1,2}|\d{4}/\d{1,2}/\d{1,2}|\d{4}:\d{1,2}:\d{1,2})");
            if(r.Matches(strText).Count > 0)
            {
                int nFormat = 0;
                List<String> lstFormats = new List<string>();
                lstFormats.Add(@"\d{4}年\d{1,2}月\d{1,2}日");
                lstFormats.Add(@"\d{4}-\d{1,2}-\d{1,2}");
                lstFormats.Add(@"\d{4}/\d{1,2}/\d{1,2}");
                lstFormats.Add(@"\d{4}:\d{1,2}:\d{1,2}");
                // Patterns are tried in list order, not by position in the text. For "2023/5/1 or
                // 2023-06-02" the dash pattern comes first in the list, so 2023-06-02 is the date
                // used.
                foreach(var strFormat in lstFormats)
                {
                    Regex rFmt = new Regex(strFormat);
                    if(rFmt.Matches(strText).Count > 0)
                    {
                        dateString = rFmt.Match(strText).Value;
                        break;
                    }
                    ++nFormat;
                }

                // The outer regex guarantees that some pattern matches, so nFormat is 0 to 3 here.
                // Digits that are not a real date, such as 2023-13-40, give an empty string.
                if(nFormat == 0)
                {
                    if(!DateTime.TryParseExact(dateString, "yyyy年M月d日", CultureInfo.InvariantCulture, DateTimeStyles.None, out date)) return "";
                }
                else if(nFormat == 1)
                {
                    if(!DateTime.TryParseExact(dateString, "yyyy-M-d", CultureInfo.InvariantCulture, DateTimeStyles.None, out date)) return "";
                }
                else if(nFormat == 2)
                {
                    if(!DateTime.TryParseExact(dateString, "yyyy/M/d", CultureInfo.InvariantCulture, DateTimeStyles.None, out date)) return "";
                }
                else if(nFormat == 3)
                {
                    if(!DateTime.TryParseExact(dateString, "yyyy:M:d", CultureInfo.InvariantCulture, DateTimeStyles.None, out date)) return "";
                }
                dateString = DateConv(date);
            }
            return dateString;
        }
        /// <summary>
        /// The lunisolar year, month and day come from ChineseLunisolarCalendar, and the day of the
        /// month is kept as it is.
        /// </summary>
        string DateConv(DateTime dateTime)
        {
            System.Globalization.ChineseLunisolarCalendar chinaDate = new System.Globalization.ChineseLunisolarCalendar();
            int intYear = chinaDate.GetYear(dateTime);
            int intMonth = chinaDate.GetMonth(dateTime);
            int intDay = chinaDate.GetDayOfMonth(dateTime);
            bool blLeapMonth = chinaDate.IsLeapMonth(intYear, intMonth);
            bool blLeapDay = blLeapMonth || chinaDate.IsLeapDay(intYear, intMonth, intDay);
            bool blLeapYear = blLeapDay || chinaDate.IsLeapYear(intYear);
            // GetLeapMonth gives the leap month's place in the year's sequence of months, or 0 if
            // the year has none. After the decrement it is the ordinary month that the leap month
            // follows. For example, a returned 7 becomes 6, so sequence months 7 and above are
            // shifted down by one. Month 8 is then shown as 7, and the leap month itself as 6.
            int leapMonth = chinaDate.GetLeapMonth(intYear);
            if (leapMonth > 0)
            {
                leapMonth--;
            }
            if (blLeapYear && leapMonth > 0 && intMonth > leapMonth)
            {
                intMonth--;
            }
            // The pieces are joined before string.Format, so the text is used as the format string
            // and no placeholders are filled.
            string strDateRet = string.Format(System.Math.Abs(intYear) + "年" + System.Math.Abs(intMonth) + "月" + System.Math.Abs(intDay) + "日");
            return strDateRet;
        }

        /// <summary>
        /// Formula cells are skipped so that their formulas are not replaced by text.
        /// </summary>
        internal void UnifiedDateConv()
        {
            Microsoft.Office.Interop.Excel.Range selRange = _excelApp.Selection as Microsoft.Office.Interop.Excel.Range;
            if (selRange == null)
            {
                return;
            }

            foreach (Microsoft.Office.Interop.Excel.Range cell in selRange.Cells)
            {
                if (cell != null && cell.Value != null && !cell.HasFormula)
                {                  
                    string RetValue = "";
                    if (cell.Value is string)
                    {
                        RetValue = ExtraDate2(cell.Value);
                        // The cell is overwritten in place with text, so a former date value
                        // becomes a string. Text without a recognisable date is left as it is.
                        if (RetValue != "")
                            cell.Value = RetValue;
                    }
                    else if (cell.Value is DateTime)
                    {
                        DateTime dateTime = cell.Value;
                        RetValue = DateConv2(dateTime);
                        cell.Value = RetValue;
                    }
                }
            }
        }
        /// <summary>
        /// Unlike ExtraDate, this returns the whole text with the date rewritten rather than the
        /// date alone. It returns an empty string when no date is found or the date does not parse.
        /// </summary>
        string ExtraDate2(string strText)
        {
            DateTime date = new DateTime();
            string dateString = "";
            Regex r = new Regex(@"(\d{4}年\d{1,2}月\d{1,2}日|\d{4}-\d{1,2}-\d{1,2}|\d{4}/\d{1,2}/\d{1,2}|\d{4}:\d{1,2}:\d{1,2})");
            if (r.Matches(strText).Count > 0)
            {
                int nFormat = 0;
                List<String> lstFormats = new List<string>();
                lstFormats.Add(@"\d{4}年\d{1,2}月\d{1,2}日");
                lstFormats.Add(@"\d{4}-\d{1,2}-\d{1,2}");
                lstFormats.Add(@"\d{4}/\d{1,2}/\d{1,2}");
                lstFormats.Add(@"\d{4}:\d{1,2}:\d{1,2}");
                foreach (var strFormat in lstFormats)
                {
                    Regex rFmt = new Regex(strFormat);
                    if (rFmt.Matches(strText).Count > 0)
                    {
                        dateString = rFmt.Match(strText).Value;
                        break;
                    }
                    ++nFormat;
                }

                if (nFormat == 0)
                {
                    if (!DateTime.TryParseExact(dateString, "yyyy年M月d日", CultureInfo.InvariantCulture, DateTimeStyles.None, out date)) return "";
                }
                else if (nFormat == 1)
                {
                    if (!DateTime.TryParseExact(dateString, "yyyy-M-d", CultureInfo.InvariantCulture, DateTimeStyles.None, out date)) return "";
                }
                else if (nFormat == 2)
                {
                    if (!DateTime.TryParseExact(dateString, "yyyy/M/d", CultureInfo.InvariantCulture, DateTimeStyles.None, out date)) return "";
                }
                else if (nFormat == 3)
                {
                    if (!DateTime.TryParseExact(dateString, "yyyy:M:d", CultureInfo.InvariantCulture, DateTimeStyles.None, out date)) return "";
                }
                // The date is unified where it stands, and the rest of the text stays.
                dateString = strText.Replace(dateString, DateConv2(date));
            }
            return dateString;
        }

        string DateConv2(DateTime dateTime)
        {
            // Gregorian parts without zero padding. For example, 2023-06-02 gives "2023年6月2日".
            string strDateRet = string.Format("{0}年{1}月{2}日",  dateTime.Year, System.Math.Abs(dateTime.Month), System.Math.Abs(dateTime.Day));
            return strDateRet;
        }

        internal void GetChinaStandardTime()
        {
            DateTime time = System.DateTime.Now;
            //获取中国标准时间.NET Framework时区信息的TimeZoneInfo对象
            TimeZoneInfo pekinTimeZone = TimeZoneInfo.FindSystemTimeZoneById("China Standard Time");

            //将当前时间转换为中国标准时间，实际上只修了时区
            DateTime chinaStandardTime = TimeZoneInfo.ConvertTime(time, pekinTimeZone);
            // Both times are formatted with the current culture, so the reader can compare them
            // side by side.
            MessageBox.Show("当前准确的北京时间为:\r\n" + chinaStandardTime + "\r\n"
                           + "您的电脑设置时间为\r\n" + time+"\r\n", "友情提示");
        }
    }
}
