/*
 * Decides whether a Rebex TLS connection accepts the peer's certificate chain, accepting it only
 * when the chain validates for the expected common name.
 */
using Rebex.Net;
using Rebex.Security.Certificates;

namespace DalvaTix.AppForestry.Exchange
{
    public class CertificateVerifier : ICertificateVerifier
    {
        public TlsCertificateAcceptance Verify(TlsSocket socket, string commonName, CertificateChain certificateChain)
        {
            // With no chain there is nothing to validate, so the certificate is rejected.
            if (certificateChain == null)
                return TlsCertificateAcceptance.Reject;

            ValidationResult res = certificateChain.Validate(commonName, 0);
            if (res.Valid)
                return TlsCertificateAcceptance.Accept;

            return TlsCertificateAcceptance.Reject;
        }
    }
}
