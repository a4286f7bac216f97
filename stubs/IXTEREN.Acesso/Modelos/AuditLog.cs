// Stand-in for the maker's access library IXTEREN.Acesso, a sign-in service that can't be had: an
// audit entry of a page a user opened.
using System;

namespace IXTEREN.Acesso.Modelos
{
    [Serializable]
    public class AuditLog
    {
        public string Login { get; set; }
        public string Sistema { get; set; }
        public string UrlAcessada { get; set; }
        public string Ip { get; set; }
        public int NRProp { get; set; }
        public string Observacao { get; set; }
        public DateTime DataHoraLog { get; set; }
    }
}
