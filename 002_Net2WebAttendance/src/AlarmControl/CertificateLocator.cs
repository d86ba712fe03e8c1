/*
 * Finds an X.509 certificate either in the local machine's personal store by subject text or from
 * a file on disk, returning null when none is found.
 */
using System.IO;
using System.Security.Cryptography.X509Certificates;
using App.Resources;

namespace AlarmControl
{
    internal static class CertificateLocator
    {
        /// <summary>
        /// Opens the store read-only and returns the first certificate whose Subject contains
        /// subjectName inserted into a resource format string; the finally block closes the store
        /// even if the search throws.
        /// </summary>
        public static X509Certificate2 FindBySubject(string subjectName)
        {
            X509Store store = new X509Store(StoreName.My, StoreLocation.LocalMachine);
            X509Certificate2 certificate = null;
            try
            {
                store.Open(OpenFlags.ReadOnly);
                X509Certificate2Collection certificates = store.Certificates;
                if (certificates.Count > 0)
                {
                    string subject = string.Format(StringTable.Resource151(), subjectName);
                    foreach (X509Certificate2 candidate in certificates)
                    {
                        if (candidate.Subject.Contains(subject))
                        {
                            certificate = candidate;
                            break;
                        }
                    }
                }

                return certificate;
            }
            finally
            {
                store.Close();
            }
        }

        /// <summary>
        /// A missing file gives null, while a wrong password or unreadable file throws from the
        /// X509Certificate2 constructor.
        /// </summary>
        public static X509Certificate2 LoadFromFile(string path, string password)
        {
            if (File.Exists(path))
            {
                return new X509Certificate2(path, password);
            }

            return null;
        }
    }
}
