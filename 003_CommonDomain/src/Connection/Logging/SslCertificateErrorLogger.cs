/*
 * Logs details of server certificates that fail TLS validation. Construction adds a callback to
 * the process-wide ServicePointManager validation hook and Dispose removes it, so logging lasts
 * only between the two. For a certificate with policy errors, it writes the error flags, the
 * server certificate and each certificate in the chain. Each certificate is shown with its
 * subject, issuer and validity dates.
 */
using Core.Framework.Extension.Application.Instrumentation.Log;
using JetBrains.Annotations;
using System;
using System.Linq;
using System.Net;
using System.Net.Security;
using System.Security.Cryptography.X509Certificates;
using Core.Container.Attributes;


namespace Common.Domain.Connection.Logging
{
    [Export(typeof(SslCertificateErrorLogger))]
    public class SslCertificateErrorLogger : IDisposable
    {
        private const string Indent = "  ";
        private static readonly string _newLine = Environment.NewLine;
        private static readonly ILogger _logger = LoggerFactory.GetClassLogger(nameof(SslCertificateErrorLogger));

        public SslCertificateErrorLogger()
        {
            ServicePointManager.ServerCertificateValidationCallback += ServerCertificateValidationCallback;
        }

        private bool ServerCertificateValidationCallback([NotNull] object sender,
                                                         [NotNull] X509Certificate certificate,
                                                         [NotNull] X509Chain chain,
                                                         SslPolicyErrors sslPolicyErrors)
        {
            // Certificates without policy errors are accepted without logging.
            if (sslPolicyErrors == SslPolicyErrors.None)
            {
                return true;
            }

            var message =
                $"SslPolicyErrors: {sslPolicyErrors}{_newLine}" +
                FormatForLog(certificate) +
                FormatForLog(chain) +
                "Server information:" + _newLine;

            _logger.Info(message);

            // Returning false rejects the certificate, so any policy error makes validation fail
            // after the details are logged.
            return false;
        }

        [NotNull]
        private static string FormatForLog([NotNull] X509Certificate certificate)
        {
            return
                "X509Certificate:" + _newLine +
                Indent + "Subject: " + certificate.Subject + _newLine +
                Indent + "Issuer: " + certificate.Issuer + _newLine +
                Indent + "Not before: " + certificate.GetEffectiveDateString() +_newLine +
                Indent + "Not after: " + certificate.GetExpirationDateString() + _newLine +
                _newLine;
        }

        [NotNull]
        private static string FormatForLog([NotNull] X509Chain chain)
        {
            return
                $"{nameof(X509Chain)} ({chain.ChainElements.Count} elements):{_newLine}" +
                string.Join(
                    "",
                    chain.ChainElements.OfType<X509ChainElement>().Select(element => FormatForLog(element.Certificate))
                );
        }

        public void Dispose()
        {
            ServicePointManager.ServerCertificateValidationCallback -= ServerCertificateValidationCallback;
        }
    }
}
