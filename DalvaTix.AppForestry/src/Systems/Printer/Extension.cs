/*
 * Spells a money amount in Ukrainian words for printing. CurPhrase cuts the whole part into
 * billion, million and thousand groups of three digits. Triad spells each group from the four word
 * tables. Form picks the noun form for 1, 2–4 or 5+ from the last two digits.
 */
using System;

namespace DalvaTix.AppForestry.Systems.Printer
{
    /// <summary>
    /// Сума прописом: "Одна тисяча двісті гривень 50 копійок".
    /// </summary>
    internal static class Extension
    {
        static readonly string[] hundreds = { "", "сто", "двісті", "триста", "чотириста", "п'ятсот", "шістсот", "сімсот", "вісімсот", "дев'ятсот" };
        static readonly string[] tens = { "", "десять", "двадцять", "тридцять", "сорок", "п'ятдесят", "шістдесят", "сімдесят", "вісімдесят", "дев'яносто" };
        static readonly string[] teens = { "десять", "одинадцять", "дванадцять", "тринадцять", "чотирнадцять", "п'ятнадцять", "шістнадцять", "сімнадцять", "вісімнадцять", "дев'ятнадцять" };
        static readonly string[] units = { "", "один", "два", "три", "чотири", "п'ять", "шість", "сім", "вісім", "дев'ять" };

        /// <summary>
        /// unit1/unit2_4/unit5 - форми валюти для 1, 2-4 та 5+ (так само sub* для копійок);
        /// male - чоловічий рід валюти (долар, рубль), інакше жіночий (гривня).
        /// </summary>
        public static string CurPhrase(decimal amount, string unit1, string unit2_4, string unit5, string sub1, string sub2_4, string sub5, bool male)
        {
            // A negative amount is spelled as positive. Rounding to two places keeps cents in
            // 0..99.
            amount = Math.Round(Math.Abs(amount), 2);
            long whole = (long)decimal.Truncate(amount);
            int cents = (int)((amount - whole) * 100);
            string text = whole == 0 ? "нуль" : "";
            // Тисяча is feminine while мільярд and мільйон are masculine, hence the i < 2 gender
            // flag passed to Triad below.
            string[,] groups = { { "мільярд", "мільярди", "мільярдів" }, { "мільйон", "мільйони", "мільйонів" }, { "тисяча", "тисячі", "тисяч" } };
            long[] scales = { 1000000000L, 1000000L, 1000L };
            for (int i = 0; i < 3; i++)
            {
                // Example: whole = 1234567 gives 1 for millions and 234 for thousands, leaving 567
                // for the final triad.
                int n = (int)(whole / scales[i] % 1000);
                if (n > 0) text += Triad(n, i < 2) + " " + Form(n, groups[i, 0], groups[i, 1], groups[i, 2]) + " ";
            }
            text += Triad((int)(whole % 1000), male);
            // The currency noun agrees with the whole number, so 1200 takes the 5+ form.
            text = text.Trim() + " " + Form(whole, unit1, unit2_4, unit5) + " " + cents.ToString("00") + " " + Form(cents, sub1, sub2_4, sub5);
            return char.ToUpper(text[0]) + text.Substring(1);
        }

        static string Triad(int n, bool male)
        {
            string s = hundreds[n / 100];
            int t = n % 100;
            // From 10 to 19 a single teens word replaces the tens and units words.
            if (t >= 10 && t < 20) return (s + " " + teens[t - 10]).Trim();
            // The feminine gender needs "одна" and "дві" instead of "один" and "два".
            string u = t % 10 == 1 && !male ? "одна" : t % 10 == 2 && !male ? "дві" : units[t % 10];
            // A hundreds or tens word that is empty leaves doubled spaces, which Replace
            // collapses.
            return (s + " " + tens[t / 10] + " " + u).Trim().Replace("  ", " ");
        }

        static string Form(long n, string one, string two, string five)
        {
            long t = n % 100;
            // From 11 to 14 the 5+ form is used, so 12 takes the five form while 22 takes the two
            // form.
            if (t >= 11 && t <= 14) return five;
            switch (t % 10)
            {
                case 1: return one;
                case 2: case 3: case 4: return two;
                default: return five;
            }
        }
    }
}
