/*
 * Builds a copy name by numbering a trailing " Copy" suffix after trimming trailing whitespace: "
 * Copy N" has N raised by inc, a bare " Copy" gets inc appended, and other names get " Copy inc".
 */
using System;
using System.Text.RegularExpressions;
namespace SpatialUtils
{
    public class StringHelper
    {
        //设置字符串
        static readonly string MatchExpression1 = " Copy [0-9]+$";
        static Regex reg1 = new Regex(MatchExpression1);
        static readonly string MatchExpression2 = "[0-9]+";
        static Regex reg2 = new Regex(MatchExpression2);
        static readonly string MatchExpression3 = " Copy$";
        static Regex reg3 = new Regex(MatchExpression3);
        public static string RenameName(string origin, int inc)
        {
            string name = "";
            string origin_ = origin.TrimEnd();
            Match match1 = reg1.Match(origin_);
            if (match1.Success)
            {
                // The pattern has no capture groups, so the last group is the whole suffix, such
                // as " Copy 3".
                string num = match1.Groups[match1.Groups.Count - 1].ToString();
                var match2 = reg2.Match(num);
                if (match2.Success)
                {
                    // For "Layer Copy 3" and inc 2 this gives 5, while a number beyond int range
                    // makes int.Parse throw.
                    inc = int.Parse(match2.Groups[0].ToString(), System.Globalization.NumberStyles.Integer) + inc;
                    num = Regex.Replace(num, MatchExpression2, inc.ToString());
                }
                // Replaces the old suffix, giving "Layer Copy 5".
                name = Regex.Replace(origin_, MatchExpression1, num);
            }
            else
            {
                var match3 = reg3.Match(origin_);
                if (match3.Success)
                {
                    name = origin_ + string.Format(" {0}", inc);
                }
                else
                {
                    // "Layer" with inc 1 gives "Layer Copy 1".
                    name = origin_ + string.Format(" Copy {0}", inc);
                }
            }
            return name;

        }

    }
}
