/*
 * Builds a dashboard snapshot of order amounts, order counts and average order value, all computed
 * once in the constructor at the moment of creation. Four periods are covered: a year running from
 * 1 October to 30 September, the previous calendar month, the current month, and the previous
 * Monday-to-Sunday week. For each period the same start and end go to
 * MappingCommande.getMontantCommandeByDate and getCountCommandeByDate once per code string, seven
 * codes in all, making 56 calls, and each average is the amount divided by the count. The
 * properties have plain setters, so nothing recomputes after construction.
 */
using _dorviZo.Mapping;
using System;

namespace _dorviZo.Class
{
    /// <summary>
    /// Holds 84 values: three measures for four periods across seven groups, one unsuffixed and six
    /// distinguished by a suffix.
    /// </summary>
    public class InfoAccueil
    {
        /// <summary>
        /// These four unsuffixed groups are filled by the calls passing an empty code; each
        /// suffixed group below is filled the same way by the calls passing one fixed code string.
        /// </summary>
        public decimal MontantCAAnnee { get; set; }
        /// <summary>
        /// Covers the whole calendar month before the current one, up to its last second.
        /// </summary>
        public decimal MontantCAMoisPrecedent { get; set; }
        /// <summary>
        /// Covers the current calendar month from its first midnight to the next month's first
        /// midnight.
        /// </summary>
        public decimal MontantCAMois { get; set; }
        /// <summary>
        /// Covers Monday 00:00 to Sunday 23:59:59 of the week before the current one.
        /// </summary>
        public decimal MontantCASemainePrecedente { get; set; }

        /// <summary>
        /// Counts come back as int from getCountCommandeByDate and serve as the divisors of the
        /// matching PanierMoyen values.
        /// </summary>
        public int NbCommandeAnnee { get; set; }
        public int NbCommandeMoisPrecedent { get; set; }
        public int NbCommandeMois { get; set; }
        public int NbCommandeSemainePrecedente { get; set; }

        /// <summary>
        /// Each average stays at its default 0 when the matching count is 0, since the division is
        /// skipped rather than attempted.
        /// </summary>
        public decimal PanierMoyenAnnee { get; set; }
        public decimal PanierMoyenMoisPrecedent { get; set; }
        public decimal PanierMoyenMois { get; set; }
        public decimal PanierMoyenSemainePrecedente { get; set; }

        /// <summary>
        /// Filled by the calls that pass the code "BR"; the groups down to the end of the field
        /// list repeat this shape for the codes "WF", "CL", "BPO", "FNT" and "BB", in that order.
        /// </summary>
        public decimal MontantCAAnneeBruno { get; set; }
        public decimal MontantCAMoisPrecedentBruno { get; set; }
        public decimal MontantCAMoisBruno { get; set; }
        public decimal MontantCASemainePrecedenteBruno { get; set; }

        public int NbCommandeAnneeBruno { get; set; }
        public int NbCommandeMoisPrecedentBruno { get; set; }
        public int NbCommandeMoisBruno { get; set; }
        public int NbCommandeSemainePrecedenteBruno { get; set; }

        public decimal PanierMoyenAnneeBruno { get; set; }
        public decimal PanierMoyenMoisPrecedentBruno { get; set; }
        public decimal PanierMoyenMoisBruno { get; set; }
        public decimal PanierMoyenSemainePrecedenteBruno { get; set; }

        /// <summary>
        /// Paired with the code "WF" in every constructor call.
        /// </summary>
        public decimal MontantCAAnneeWulfran { get; set; }
        public decimal MontantCAMoisPrecedentWulfran { get; set; }
        public decimal MontantCAMoisWulfran { get; set; }
        public decimal MontantCASemainePrecedenteWulfran { get; set; }

        public int NbCommandeAnneeWulfran { get; set; }
        public int NbCommandeMoisPrecedentWulfran { get; set; }
        public int NbCommandeMoisWulfran { get; set; }
        public int NbCommandeSemainePrecedenteWulfran { get; set; }

        public decimal PanierMoyenAnneeWulfran { get; set; }
        public decimal PanierMoyenMoisPrecedentWulfran { get; set; }
        public decimal PanierMoyenMoisWulfran { get; set; }
        public decimal PanierMoyenSemainePrecedenteWulfran { get; set; }

        /// <summary>
        /// Paired with the code "CL" in every constructor call.
        /// </summary>
        public decimal MontantCAAnneeCindy { get; set; }
        public decimal MontantCAMoisPrecedentCindy { get; set; }
        public decimal MontantCAMoisCindy { get; set; }
        public decimal MontantCASemainePrecedenteCindy { get; set; }

        public int NbCommandeAnneeCindy { get; set; }
        public int NbCommandeMoisPrecedentCindy { get; set; }
        public int NbCommandeMoisCindy { get; set; }
        public int NbCommandeSemainePrecedenteCindy { get; set; }

        public decimal PanierMoyenAnneeCindy { get; set; }
        public decimal PanierMoyenMoisPrecedentCindy { get; set; }
        public decimal PanierMoyenMoisCindy { get; set; }
        public decimal PanierMoyenSemainePrecedenteCindy { get; set; }

        /// <summary>
        /// Paired with the code "BPO" in every constructor call.
        /// </summary>
        public decimal MontantCAAnneeBenoit { get; set; }
        public decimal MontantCAMoisPrecedentBenoit { get; set; }
        public decimal MontantCAMoisBenoit { get; set; }
        public decimal MontantCASemainePrecedenteBenoit { get; set; }

        public int NbCommandeAnneeBenoit { get; set; }
        public int NbCommandeMoisPrecedentBenoit { get; set; }
        public int NbCommandeMoisBenoit { get; set; }
        public int NbCommandeSemainePrecedenteBenoit { get; set; }

        public decimal PanierMoyenAnneeBenoit { get; set; }
        public decimal PanierMoyenMoisPrecedentBenoit { get; set; }
        public decimal PanierMoyenMoisBenoit { get; set; }
        public decimal PanierMoyenSemainePrecedenteBenoit { get; set; }

        /// <summary>
        /// Paired with the code "FNT" in every constructor call.
        /// </summary>
        public decimal MontantCAAnneeFreddhy { get; set; }
        public decimal MontantCAMoisPrecedentFreddhy { get; set; }
        public decimal MontantCAMoisFreddhy { get; set; }
        public decimal MontantCASemainePrecedenteFreddhy { get; set; }

        public int NbCommandeAnneeFreddhy { get; set; }
        public int NbCommandeMoisPrecedentFreddhy { get; set; }
        public int NbCommandeMoisFreddhy { get; set; }
        public int NbCommandeSemainePrecedenteFreddhy { get; set; }

        public decimal PanierMoyenAnneeFreddhy { get; set; }
        public decimal PanierMoyenMoisPrecedentFreddhy { get; set; }
        public decimal PanierMoyenMoisFreddhy { get; set; }
        public decimal PanierMoyenSemainePrecedenteFreddhy { get; set; }

        /// <summary>
        /// Paired with the code "BB" in every constructor call.
        /// </summary>
        public decimal MontantCAAnneeBenjamin { get; set; }
        public decimal MontantCAMoisPrecedentBenjamin { get; set; }
        public decimal MontantCAMoisBenjamin { get; set; }
        public decimal MontantCASemainePrecedenteBenjamin { get; set; }

        public int NbCommandeAnneeBenjamin { get; set; }
        public int NbCommandeMoisPrecedentBenjamin { get; set; }
        public int NbCommandeMoisBenjamin { get; set; }
        public int NbCommandeSemainePrecedenteBenjamin { get; set; }

        public decimal PanierMoyenAnneeBenjamin { get; set; }
        public decimal PanierMoyenMoisPrecedentBenjamin { get; set; }
        public decimal PanierMoyenMoisBenjamin { get; set; }
        public decimal PanierMoyenSemainePrecedenteBenjamin { get; set; }

        /// <summary>
        /// Runs 56 queries one after another on the calling thread; any exception from
        /// MappingCommande propagates out of the constructor and no instance is produced, so
        /// callers pay the full query cost each time they create one.
        /// </summary>
        public InfoAccueil()
        {
            // The year, previous-month and current-month ranges all derive from this one
            // timestamp.
            DateTime Datenow = DateTime.Now;
            // YearDebut and YearFin start equal and exactly one of them moves, so they always
            // differ by one.
            int YearDebut, YearFin;
            YearDebut = Datenow.Year;
            YearFin = Datenow.Year;
            // Picks the October-to-September year containing today: in month 3 of year Y the range
            // is 1 October of Y-1 to 30 September of Y; in month 11 it is 1 October of Y to 30
            // September of Y+1. October itself takes the else branch.
            if (Datenow.Month < 10)
            {
                // Before October, the current year began last October.
                YearDebut -= 1;
            }
            else
            {
                // From October on, the year started this October and ends next September.
                YearFin += 1;
            }


            //Année en cours
            MontantCAAnnee = MappingCommande.getMontantCommandeByDate(new DateTime(YearDebut, 10, 1), new DateTime(YearFin, 9, 30, 23, 59, 59), "");
            // Count for the identical range and code; it must be read before the average is
            // computed below.
            NbCommandeAnnee = MappingCommande.getCountCommandeByDate(new DateTime(YearDebut, 10, 1), new DateTime(YearFin, 9, 30, 23, 59, 59), "");
            // Guards the division: a decimal divided by an int zero would throw
            // DivideByZeroException, so with no orders the average keeps its default 0.
            if (NbCommandeAnnee != 0)
            {
                // Example: an amount of 1500 over 4 orders gives an average of 375; the division
                // is decimal, not integer, because the int count is converted to decimal.
                PanierMoyenAnnee = MontantCAAnnee / NbCommandeAnnee;
            }
            //Année en cours BR
            MontantCAAnneeBruno = MappingCommande.getMontantCommandeByDate(new DateTime(YearDebut, 10, 1), new DateTime(YearFin, 9, 30, 23, 59, 59), "BR");
            NbCommandeAnneeBruno = MappingCommande.getCountCommandeByDate(new DateTime(YearDebut, 10, 1), new DateTime(YearFin, 9, 30, 23, 59, 59), "BR");
            if (NbCommandeAnneeBruno != 0)
            {
                PanierMoyenAnneeBruno = MontantCAAnneeBruno / NbCommandeAnneeBruno;
            }
            //Année en cours WF
            MontantCAAnneeWulfran = MappingCommande.getMontantCommandeByDate(new DateTime(YearDebut, 10, 1), new DateTime(YearFin, 9, 30, 23, 59, 59), "WF");
            NbCommandeAnneeWulfran = MappingCommande.getCountCommandeByDate(new DateTime(YearDebut, 10, 1), new DateTime(YearFin, 9, 30, 23, 59, 59), "WF");
            if (NbCommandeAnneeWulfran != 0)
            {
                PanierMoyenAnneeWulfran = MontantCAAnneeWulfran / NbCommandeAnneeWulfran;
            }
            //Année en cours CL
            MontantCAAnneeCindy = MappingCommande.getMontantCommandeByDate(new DateTime(YearDebut, 10, 1), new DateTime(YearFin, 9, 30, 23, 59, 59), "CL");
            NbCommandeAnneeCindy = MappingCommande.getCountCommandeByDate(new DateTime(YearDebut, 10, 1), new DateTime(YearFin, 9, 30, 23, 59, 59), "CL");
            if (NbCommandeAnneeCindy != 0)
            {
                PanierMoyenAnneeCindy = MontantCAAnneeCindy / NbCommandeAnneeCindy;
            }
            //Année en cours BPO
            MontantCAAnneeBenoit = MappingCommande.getMontantCommandeByDate(new DateTime(YearDebut, 10, 1), new DateTime(YearFin, 9, 30, 23, 59, 59), "BPO");
            NbCommandeAnneeBenoit = MappingCommande.getCountCommandeByDate(new DateTime(YearDebut, 10, 1), new DateTime(YearFin, 9, 30, 23, 59, 59), "BPO");
            if (NbCommandeAnneeBenoit != 0)
            {
                PanierMoyenAnneeBenoit = MontantCAAnneeBenoit / NbCommandeAnneeBenoit;
            }
            //Année en cours FNT
            MontantCAAnneeFreddhy = MappingCommande.getMontantCommandeByDate(new DateTime(YearDebut, 10, 1), new DateTime(YearFin, 9, 30, 23, 59, 59), "FNT");
            NbCommandeAnneeFreddhy = MappingCommande.getCountCommandeByDate(new DateTime(YearDebut, 10, 1), new DateTime(YearFin, 9, 30, 23, 59, 59), "FNT");
            if (NbCommandeAnneeFreddhy != 0)
            {
                PanierMoyenAnneeFreddhy = MontantCAAnneeFreddhy / NbCommandeAnneeFreddhy;
            }
            //Année en cours BB
            MontantCAAnneeBenjamin = MappingCommande.getMontantCommandeByDate(new DateTime(YearDebut, 10, 1), new DateTime(YearFin, 9, 30, 23, 59, 59), "BB");
            NbCommandeAnneeBenjamin = MappingCommande.getCountCommandeByDate(new DateTime(YearDebut, 10, 1), new DateTime(YearFin, 9, 30, 23, 59, 59), "BB");
            if (NbCommandeAnneeBenjamin != 0)
            {
                PanierMoyenAnneeBenjamin = MontantCAAnneeBenjamin / NbCommandeAnneeBenjamin;
            }
            //Mois precedent
            int monthPrecedent = Datenow.Month - 1;
            // Year of the previous month; it differs from the current year only in January.
            int yearPrecedent = Datenow.Year;
            if (monthPrecedent == 0)
            {
                monthPrecedent = 12;
                yearPrecedent -= 1;
            }
            // Midnight on the first of the previous month; dStart and dEnd are reassigned for the
            // current month and the week below, so every block of a period must run before the
            // next period's bounds are set.
            DateTime dStart = new DateTime(yearPrecedent, monthPrecedent, 1, 0, 0, 0);
            // The end is the last second of the month, e.g. 2024-02-29 23:59:59 for February
            // 2024, like the year range.
            DateTime dEnd = dStart.AddMonths(1).AddSeconds(-1);
            MontantCAMoisPrecedent = MappingCommande.getMontantCommandeByDate(dStart, dEnd, "");
            NbCommandeMoisPrecedent = MappingCommande.getCountCommandeByDate(dStart, dEnd, "");
            if (NbCommandeMoisPrecedent != 0)
            {
                PanierMoyenMoisPrecedent = MontantCAMoisPrecedent / NbCommandeMoisPrecedent;
            }
            //Mois precedent BR
            MontantCAMoisPrecedentBruno = MappingCommande.getMontantCommandeByDate(dStart, dEnd, "BR");
            NbCommandeMoisPrecedentBruno = MappingCommande.getCountCommandeByDate(dStart, dEnd, "BR");
            if (NbCommandeMoisPrecedentBruno != 0)
            {
                PanierMoyenMoisPrecedentBruno = MontantCAMoisPrecedentBruno / NbCommandeMoisPrecedentBruno;
            }
            //Mois precedent WF
            MontantCAMoisPrecedentWulfran = MappingCommande.getMontantCommandeByDate(dStart, dEnd, "WF");
            NbCommandeMoisPrecedentWulfran = MappingCommande.getCountCommandeByDate(dStart, dEnd, "WF");
            if (NbCommandeMoisPrecedentWulfran != 0)
            {
                PanierMoyenMoisPrecedentWulfran = MontantCAMoisPrecedentWulfran / NbCommandeMoisPrecedentWulfran;
            }
            //Mois precedent CL
            MontantCAMoisPrecedentCindy = MappingCommande.getMontantCommandeByDate(dStart, dEnd, "CL");
            NbCommandeMoisPrecedentCindy = MappingCommande.getCountCommandeByDate(dStart, dEnd, "CL");
            if (NbCommandeMoisPrecedentCindy != 0)
            {
                PanierMoyenMoisPrecedentCindy = MontantCAMoisPrecedentCindy / NbCommandeMoisPrecedentCindy;
            }
            //Mois precedent BPO
            MontantCAMoisPrecedentBenoit = MappingCommande.getMontantCommandeByDate(dStart, dEnd, "BPO");
            NbCommandeMoisPrecedentBenoit = MappingCommande.getCountCommandeByDate(dStart, dEnd, "BPO");
            if (NbCommandeMoisPrecedentBenoit != 0)
            {
                PanierMoyenMoisPrecedentBenoit = MontantCAMoisPrecedentBenoit / NbCommandeMoisPrecedentBenoit;
            }
            //Mois precedent FNT
            MontantCAMoisPrecedentFreddhy = MappingCommande.getMontantCommandeByDate(dStart, dEnd, "FNT");
            NbCommandeMoisPrecedentFreddhy = MappingCommande.getCountCommandeByDate(dStart, dEnd, "FNT");
            if (NbCommandeMoisPrecedentFreddhy != 0)
            {
                PanierMoyenMoisPrecedentFreddhy = MontantCAMoisPrecedentFreddhy / NbCommandeMoisPrecedentFreddhy;
            }
            //Mois precedent BB
            MontantCAMoisPrecedentBenjamin = MappingCommande.getMontantCommandeByDate(dStart, dEnd, "BB");
            NbCommandeMoisPrecedentBenjamin = MappingCommande.getCountCommandeByDate(dStart, dEnd, "BB");
            if (NbCommandeMoisPrecedentBenjamin != 0)
            {
                PanierMoyenMoisPrecedentBenjamin = MontantCAMoisPrecedentBenjamin / NbCommandeMoisPrecedentBenjamin;
            }
            //Mois En cours
            dStart = new DateTime(Datenow.Year, Datenow.Month, 1, 0, 0, 0);
            // The end here is midnight on the first day of the next month.
            dEnd = dStart.AddMonths(1);
            MontantCAMois = MappingCommande.getMontantCommandeByDate(dStart, dEnd, "");
            NbCommandeMois = MappingCommande.getCountCommandeByDate(dStart, dEnd, "");
            if (NbCommandeMois != 0)
            {
                PanierMoyenMois = MontantCAMois / NbCommandeMois;
            }
            //Mois en cours BR
            MontantCAMoisBruno = MappingCommande.getMontantCommandeByDate(dStart, dEnd, "BR");
            NbCommandeMoisBruno = MappingCommande.getCountCommandeByDate(dStart, dEnd, "BR");
            if (NbCommandeMoisBruno != 0)
            {
                PanierMoyenMoisBruno = MontantCAMoisBruno / NbCommandeMoisBruno;
            }
            //Mois en cours WF
            MontantCAMoisWulfran = MappingCommande.getMontantCommandeByDate(dStart, dEnd, "WF");
            NbCommandeMoisWulfran = MappingCommande.getCountCommandeByDate(dStart, dEnd, "WF");
            if (NbCommandeMoisWulfran != 0)
            {
                PanierMoyenMoisWulfran = MontantCAMoisWulfran / NbCommandeMoisWulfran;
            }
            //Mois en cours CL
            MontantCAMoisCindy = MappingCommande.getMontantCommandeByDate(dStart, dEnd, "CL");
            NbCommandeMoisCindy = MappingCommande.getCountCommandeByDate(dStart, dEnd, "CL");
            if (NbCommandeMoisCindy != 0)
            {
                PanierMoyenMoisCindy = MontantCAMoisCindy / NbCommandeMoisCindy;
            }
            //Mois en cours BPO
            MontantCAMoisBenoit = MappingCommande.getMontantCommandeByDate(dStart, dEnd, "BPO");
            NbCommandeMoisBenoit = MappingCommande.getCountCommandeByDate(dStart, dEnd, "BPO");
            if (NbCommandeMoisBenoit != 0)
            {
                PanierMoyenMoisBenoit = MontantCAMoisBenoit / NbCommandeMoisBenoit;
            }
            //Mois en cours FNT
            MontantCAMoisFreddhy = MappingCommande.getMontantCommandeByDate(dStart, dEnd, "FNT");
            NbCommandeMoisFreddhy = MappingCommande.getCountCommandeByDate(dStart, dEnd, "FNT");
            if (NbCommandeMoisFreddhy != 0)
            {
                PanierMoyenMoisFreddhy = MontantCAMoisFreddhy / NbCommandeMoisFreddhy;
            }
            //Mois en cours BB
            MontantCAMoisBenjamin = MappingCommande.getMontantCommandeByDate(dStart, dEnd, "BB");
            NbCommandeMoisBenjamin = MappingCommande.getCountCommandeByDate(dStart, dEnd, "BB");
            if (NbCommandeMoisBenjamin != 0)
            {
                PanierMoyenMoisBenjamin = MontantCAMoisBenjamin / NbCommandeMoisBenjamin;
            }
            //Semaine precedente
            DateTime dateJour = new DateTime(DateTime.Now.Year, DateTime.Now.Month, DateTime.Now.Day);

            // Steps back to the Monday of the week before the current Monday-to-Sunday week:
            // Monday goes back 7 days, each later weekday one day more, up to Sunday at 13. For a
            // Wednesday, 9 days back lands on the Monday of the previous week. No default branch
            // is needed since the seven cases cover every DayOfWeek value.
            switch (dateJour.DayOfWeek)
            {
                case DayOfWeek.Monday:
                    dateJour = dateJour.AddDays(-7);
                    break;
                case DayOfWeek.Tuesday:
                    dateJour = dateJour.AddDays(-8);
                    break;
                case DayOfWeek.Wednesday:
                    dateJour = dateJour.AddDays(-9);
                    break;
                case DayOfWeek.Thursday:
                    dateJour = dateJour.AddDays(-10);
                    break;
                case DayOfWeek.Friday:
                    dateJour = dateJour.AddDays(-11);
                    break;
                case DayOfWeek.Saturday:
                    dateJour = dateJour.AddDays(-12);
                    break;
                case DayOfWeek.Sunday:
                    dateJour = dateJour.AddDays(-13);
                    break;
            }

            // The week start is midnight on that Monday because dateJour carries no time part.
            dStart = dateJour;
            // The end is Sunday at 23:59:59, the last second of the week.
            dEnd = dStart.AddDays(7).AddSeconds(-1);
            // Week totals with the empty code; the blocks that follow reuse the same
            // Monday-to-Sunday bounds for each fixed code.
            MontantCASemainePrecedente = MappingCommande.getMontantCommandeByDate(dStart, dEnd, "");
            NbCommandeSemainePrecedente = MappingCommande.getCountCommandeByDate(dStart, dEnd, "");
            if (NbCommandeSemainePrecedente != 0)
            {
                PanierMoyenSemainePrecedente = MontantCASemainePrecedente / NbCommandeSemainePrecedente;
            }
            //Semaine precedente BR
            MontantCASemainePrecedenteBruno = MappingCommande.getMontantCommandeByDate(dStart, dEnd, "BR");
            NbCommandeSemainePrecedenteBruno = MappingCommande.getCountCommandeByDate(dStart, dEnd, "BR");
            if (NbCommandeSemainePrecedenteBruno != 0)
            {
                PanierMoyenSemainePrecedenteBruno = MontantCASemainePrecedenteBruno / NbCommandeSemainePrecedenteBruno;
            }
            //Semaine precedente WF
            MontantCASemainePrecedenteWulfran = MappingCommande.getMontantCommandeByDate(dStart, dEnd, "WF");
            NbCommandeSemainePrecedenteWulfran = MappingCommande.getCountCommandeByDate(dStart, dEnd, "WF");
            if (NbCommandeSemainePrecedenteWulfran != 0)
            {
                PanierMoyenSemainePrecedenteWulfran = MontantCASemainePrecedenteWulfran / NbCommandeSemainePrecedenteWulfran;
            }
            //Semaine precedente CL
            MontantCASemainePrecedenteCindy = MappingCommande.getMontantCommandeByDate(dStart, dEnd, "CL");
            NbCommandeSemainePrecedenteCindy = MappingCommande.getCountCommandeByDate(dStart, dEnd, "CL");
            if (NbCommandeSemainePrecedenteCindy != 0)
            {
                PanierMoyenSemainePrecedenteCindy = MontantCASemainePrecedenteCindy / NbCommandeSemainePrecedenteCindy;
            }
            //Semaine precedente BPO
            MontantCASemainePrecedenteBenoit = MappingCommande.getMontantCommandeByDate(dStart, dEnd, "BPO");
            NbCommandeSemainePrecedenteBenoit = MappingCommande.getCountCommandeByDate(dStart, dEnd, "BPO");
            if (NbCommandeSemainePrecedenteBenoit != 0)
            {
                PanierMoyenSemainePrecedenteBenoit = MontantCASemainePrecedenteBenoit / NbCommandeSemainePrecedenteBenoit;
            }
            //Semaine precedente FNT
            MontantCASemainePrecedenteFreddhy = MappingCommande.getMontantCommandeByDate(dStart, dEnd, "FNT");
            NbCommandeSemainePrecedenteFreddhy = MappingCommande.getCountCommandeByDate(dStart, dEnd, "FNT");
            if (NbCommandeSemainePrecedenteFreddhy != 0)
            {
                PanierMoyenSemainePrecedenteFreddhy = MontantCASemainePrecedenteFreddhy / NbCommandeSemainePrecedenteFreddhy;
            }
            //Semaine precedente BB
            MontantCASemainePrecedenteBenjamin = MappingCommande.getMontantCommandeByDate(dStart, dEnd, "BB");
            NbCommandeSemainePrecedenteBenjamin = MappingCommande.getCountCommandeByDate(dStart, dEnd, "BB");
            if (NbCommandeSemainePrecedenteBenjamin != 0)
            {
                // Last block; the constructor ends once all 56 calls have returned, leaving every
                // amount and count set and each average either computed or still 0.
                PanierMoyenSemainePrecedenteBenjamin = MontantCASemainePrecedenteBenjamin / NbCommandeSemainePrecedenteBenjamin;
            }

        }
    }
}
