/*
 * Gives the first day of the current October-to-September year, for example 1 October of Y−1 for
 * any date in March of year Y.
 */
using System;
using System.IO.Compression;
using System.Windows;

namespace _dorviZo
{
    public static class AppHelper
    {

        public static DateTime DateDebutAnnee
        {
            get
            {
                DateTime now = DateTime.Now;
                // Months 1 to 9 belong to the year that began the previous October, and months 10
                // to 12 belong to the one that began this October.
                return (now.Month < 10) ? new DateTime(now.Year - 1, 10, 1) : new DateTime(now.Year, 10, 1);
            }
        }
    }
}
