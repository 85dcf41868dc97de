/*
 * Updates the program's files by copying every file from the folder set as "pathToRepositories" in
 * the app settings into the current directory, then restarts the program. Window_Loaded measures
 * the source folder with calculTotalSize and scales the total to o, ko or Mo. On a worker thread
 * it waits for the running program to exit, then calls copyFile. Each copied file adds to
 * CompleteSize and calls majProgressBar, which reports through the two Progress objects to the bar
 * and label.
 */
using System;
using System.Configuration;
using System.Diagnostics;
using System.IO;
using System.Linq;
using System.Threading.Tasks;
using System.Windows;
using System.Windows.Controls;
using System.Windows.Documents;

namespace _prileRix
{
    /// <summary>
    /// Logique d'interaction pour MainWindow.xaml
    /// </summary>
    public partial class MainWindow : Window
    {
        /// <summary>
        /// Holds the raw byte count at first, then is divided down to match UnitSize, while
        /// _completeSize always stays in bytes.
        /// </summary>
        private double _totalSize;
        private string _unitSize;
        private double _completeSize;
        Progress<Double> progress;
        Progress<string> progressTexte;

        public double TotalSize
        {
            get { return _totalSize; }
            private set { _totalSize = value; }
        }

        public string UnitSize
        {
            get { return _unitSize; }
            private set { _unitSize = value; }
        }

        public double CompleteSize
        {
            get { return _completeSize; }
            private set { _completeSize = value; }
        }

        public MainWindow()
        {
            InitializeComponent();

            // Both Progress objects are built on the UI thread, so their callbacks are posted back
            // to it and the copy loop on the worker thread can update the controls.
            progress = new Progress<Double>(value =>
            {
                pgMAJ.Value = value;
            });

            progressTexte = new Progress<string>(value =>
            {
                lblProgressMAJ.Content = value;
            });
        }

        /// <summary>
        /// Sums file sizes recursively; the "Updater" test runs on the full path, so a folder name
        /// containing it also excludes its files, the same filter copyFile uses, so the totals
        /// match.
        /// </summary>
        private double calculTotalSize(string path)
        {
            double total = 0;

            string[] files = Directory.EnumerateFiles(path).ToArray();
            foreach (string file in files)
            {
                if (!file.Contains("Updater"))
                {
                    FileInfo fi = new FileInfo(file);
                    total += fi.Length;
                }
            }

            string[] dirs = Directory.EnumerateDirectories(path).ToArray();
            foreach (string dir in dirs)
            {
                total += calculTotalSize(dir);
            }

            return total;
        }

        private void copyFile(string pathFrom, string pathTo)
        {
            string[] files = Directory.EnumerateFiles(pathFrom).ToArray();
            foreach (string file in files)
            {
                if (!file.Contains("Updater"))
                {
                    // The text after the last backslash is the bare file name, placed under the
                    // matching target folder.
                    string newPath = pathTo + "\\" + file.Split('\\')[file.Split('\\').Length - 1];
                    File.Copy(file, newPath, true);

                    FileInfo fi = new FileInfo(file);
                    // Counted in bytes; majProgressBar divides it into the current unit.
                    CompleteSize += fi.Length;
                    majProgressBar();
                }
            }

            string[] dirs = Directory.EnumerateDirectories(pathFrom).ToArray();
            foreach (string dir in dirs)
            {
                Directory.CreateDirectory(pathTo + "\\" + "\\" + dir.Split('\\')[dir.Split('\\').Length - 1]);
                copyFile(dir, pathTo + "\\" + dir.Split('\\')[dir.Split('\\').Length - 1]);
            }
        }

        private void majProgressBar()
        {
            IProgress<double> progressValue = progress;
            IProgress<string> progressText = progressTexte;

            // Divides by the same factor applied to TotalSize so the value stays within
            // pgMAJ.Maximum, e.g. 2,621,440 bytes copied under "Mo" reports 2.5.
            switch (UnitSize)
            {
                case "ko":
                    progressValue.Report(CompleteSize / 1024);
                    progressText.Report("Téléchargé " + (CompleteSize / 1024).ToString("0.00") + " " + UnitSize + " sur " + TotalSize.ToString("0.00") + " " + UnitSize);
                    break;
                case "Mo":
                    progressValue.Report(CompleteSize / 1024 / 1024);
                    progressText.Report("Téléchargé " + (CompleteSize / 1024 / 1024).ToString("0.00") + " " + UnitSize + " sur " + TotalSize.ToString("0.00") + " " + UnitSize);
                    break;
                default:
                    progressValue.Report(CompleteSize);
                    progressText.Report("Téléchargé " + CompleteSize.ToString("0.00") + " " + UnitSize + " sur " + TotalSize.ToString("0.00") + " " + UnitSize);
                    break;
            }
        }

        private async void Window_Loaded(object sender, RoutedEventArgs e)
        {
            lblProgressMAJ.Content = "Attente de la fermeture du programme ...";
            UnitSize = "o";
            string pathToRepositories = System.Configuration.ConfigurationManager.AppSettings["pathToRepositories"];

            if (Directory.Exists(pathToRepositories))
            {
                TotalSize = calculTotalSize(pathToRepositories);
                // The two checks run in sequence: 5,242,880 bytes becomes 5120 ko, then 5 Mo; 500
                // bytes stays in "o".
                if (TotalSize >= 1024)
                {
                    UnitSize = "ko";
                    TotalSize /= 1024;
                }
                if (TotalSize >= 1024)
                {
                    UnitSize = "Mo";
                    TotalSize /= 1024;
                }

                pgMAJ.Minimum = 0;
                pgMAJ.Maximum = TotalSize;
                pgMAJ.Value = 0;

                // Waiting and copying run off the UI thread so the window keeps painting; the copy
                // starts only after the first matching process has exited, since its files are
                // then overwritten.
                await Task.Run(() =>
                {
                    Process[] processlist = Process.GetProcessesByName("dorviZo");
                    Process process = processlist.FirstOrDefault();
                    if (process != null)
                    {
                        process.WaitForExit();
                    }

                    copyFile(pathToRepositories, Directory.GetCurrentDirectory());
                });
            }

            // Runs whether or not the source folder existed, so the program is relaunched even
            // when nothing was copied.
            Process.Start("dorviZo.exe");
            Application.Current.Shutdown();
        }
    }
}
