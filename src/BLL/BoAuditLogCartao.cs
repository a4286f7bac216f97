/*
 * Records card-product audit entries through the access module's BoAuditLog, and turns a visited
 * page path into a readable description for the log.
 */
using IXTEREN.Acesso.BLL;
using IXTEREN.Acesso.Modelos;
using System;
using System.Collections.Generic;
using TiposAcesso = IXTEREN.Acesso.DML.TiposAcesso;

namespace IXTEREN.Cartao.BLL
{
    public class BoAuditLogCartao
    {
        /// <summary>
        /// Keys compare case-insensitively, so each path matches whatever its letter case; {0}
        /// receives the identifier code.
        /// </summary>
        private static readonly Dictionary<string, string> AuditDescriptions = new Dictionary<string, string>(StringComparer.OrdinalIgnoreCase)
        {
            ["/pages/esteiraprocessos/ICClienteDetalhes"] = "Consulta de detalhes do Cliente, na Proposta: {0}",
            ["/pages/esteiraprocessos/icpropostadetalhes"] = "Consulta de detalhes da Proposta: {0}"
        };

        private readonly BoAuditLog _boAuditLog;

        public BoAuditLogCartao()
        {
            _boAuditLog = new BoAuditLog(TiposAcesso.TipoProduto.Cartao);
        }

        /// <summary>
        /// The timestamp comes from the local clock at this point, not from the caller.
        /// </summary>
        public void RegistrarAuditLog(string Login, string Sistema, string UrlAcessada, string Ip, int NRProp, string Observacao)
        {
            AuditLog auditLog = new AuditLog
            {
                Login = Login,
                Sistema = Sistema,
                UrlAcessada = UrlAcessada,
                Ip = Ip,
                NRProp = NRProp,
                Observacao = Observacao,
                DataHoraLog = DateTime.Now
            };
            _boAuditLog.RegistrarAuditLog(auditLog);
        }

        public static string ObterDescricaoAuditLog(string path, string codigoIdentificador)
        {
            if (string.IsNullOrWhiteSpace(path))
            {
                return string.Empty;
            }

            // Trailing slashes are removed unless the path is one character long, so
            // "/pages/esteiraprocessos/ICPropostaDetalhes/" still matches; with identifier "123"
            // the result is "Consulta de detalhes da Proposta: 123".
            path = path.Length > 1 ? path.TrimEnd('/') : path;

            string descricao;
            // An unknown path gives an empty string, not an error.
            if (!AuditDescriptions.TryGetValue(path, out descricao))
            {
                return string.Empty;
            }

            return string.Format(descricao, codigoIdentificador ?? string.Empty);
        }
    }
}
