// Stand-in for the Rebex TLS types (Rebex.Net, Rebex.Security.Certificates) that
// Exchange/CertificateVerifier.cs implements and uses, over System.Security.Cryptography.X509Certificates.
using System;
using System.Linq;
using System.Net.Sockets;
using System.Security.Cryptography.X509Certificates;
using Rebex.Security.Certificates;

namespace Rebex.Net
{
    /// <summary>
    /// Validates a server chain with X509Chain. The first certificate is the leaf and the rest go
    /// into the extra store. Revocation is never checked and options is ignored. The leaf's DNS
    /// name must equal commonName or, when it starts with "*.", be a suffix of commonName from the
    /// dot on.
    /// </summary>
    public enum TlsCertificateAcceptance
    {
        Accept,
        Reject
    }

    public class TlsSocket
    {
        public TlsSocket(Socket socket)
        {
            Socket = socket;
        }

        public Socket Socket { get; private set; }
    }

    public interface ICertificateVerifier
    {
        TlsCertificateAcceptance Verify(TlsSocket socket, string commonName, CertificateChain certificateChain);
    }
}

namespace Rebex.Security.Certificates
{
    public class ValidationResult
    {
        public ValidationResult(bool valid)
        {
            Valid = valid;
        }

        public bool Valid { get; private set; }
    }

    /// <summary>A server certificate (first) with the intermediates the server sent.</summary>
    public class CertificateChain
    {
        private readonly X509Certificate2[] _certificates;

        public CertificateChain(params X509Certificate2[] certificates)
        {
            _certificates = certificates;
        }

        /// <summary>Valid when the chain builds to a trusted root and the leaf is issued to commonName.</summary>
        public ValidationResult Validate(string commonName, int options)
        {
            if (_certificates.Length == 0)
                return new ValidationResult(false);
            X509Certificate2 leaf = _certificates[0];
            using (var chain = new X509Chain())
            {
                chain.ChainPolicy.RevocationMode = X509RevocationMode.NoCheck;
                chain.ChainPolicy.ExtraStore.AddRange(_certificates.Skip(1).ToArray());
                string name = leaf.GetNameInfo(X509NameType.DnsName, false);
                bool nameMatches = string.Equals(name, commonName, StringComparison.OrdinalIgnoreCase)
                    || (name != null && name.StartsWith("*.") && commonName != null
                        && commonName.EndsWith(name.Substring(1), StringComparison.OrdinalIgnoreCase));
                return new ValidationResult(nameMatches && chain.Build(leaf));
            }
        }
    }
}
