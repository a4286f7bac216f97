using IXTEREN.Padrao.Tipos;
using System;
using System.Collections.Generic;
using System.Globalization;
using System.IO;
using System.Linq;
using System.Text;

namespace IXTEREN.Cartao.DML
{
    /// <summary>
    /// Mapeia o documento devolvido pela Unico para a proposta localmente.
    /// A Unico pode devolver nomes diferentes do enviado, documentos sem nome,
    /// documentos com "metadata.type" vazio, ou ordem diferente da enviada.
    /// Esta classe centraliza as regras para que o status da proposta não fique
    /// incorreto nos casos de cartão benefício ou portabilidade externo.
    /// </summary>
    public static class UnicoDocumentoAssinadoMapper
    {
        /// <summary>
        /// Resolve o tipo do documento assinado devolvido pela Unico usando regras
        /// em ordem de prioridade: nome equivalente, palavra-chave, indice, ordem livre.
        /// </summary>
        public static TipoDocumento Resolver(string nomeDocumentoUnico, int indice, IList<PropostaAssinaturaUnico> enviados, ISet<int> ordensJaUsadas)
        {
            // The rules run in a fixed order: a name match, then a keyword, then the position,
            // then the first free document. Every rule skips documents whose Ordem is already
            // in ordensJaUsadas, and each match adds its Ordem to that set.
            // The caller must pass the same set for every document of one envelope, so that two
            // returned documents are not mapped to the same sent one.
            if (enviados == null || enviados.Count == 0)
                return TipoDocumento.NaoDefinido;

            if (!string.IsNullOrWhiteSpace(nomeDocumentoUnico))
            {
                // A name match counts only when exactly one free document matches. With two or
                // more matches the name is ambiguous, and the keyword rule is tried instead.
                var pelaSimilaridade = enviados.Where(e => !ordensJaUsadas.Contains(e.Ordem) && NomesEquivalentes(e.NomeArquivo, nomeDocumentoUnico)).ToList();
                if (pelaSimilaridade.Count == 1)
                {
                    ordensJaUsadas.Add(pelaSimilaridade[0].Ordem);
                    return pelaSimilaridade[0].TipoDocumento;
                }
                var pelaPalavraChave = TentarPorPalavraChave(nomeDocumentoUnico, enviados, ordensJaUsadas);
                if (pelaPalavraChave != null)
                {
                    ordensJaUsadas.Add(pelaPalavraChave.Ordem);
                    return pelaPalavraChave.TipoDocumento;
                }
            }

            // The positional rule returns the document at that index only when its Ordem is
            // still free; otherwise the first free document is used.
            if (indice >= 0 && indice < enviados.Count && !ordensJaUsadas.Contains(enviados[indice].Ordem))
            {
                var pelaOrdem = enviados[indice];
                ordensJaUsadas.Add(pelaOrdem.Ordem);

                return pelaOrdem.TipoDocumento;
            }

            // This fallback is reached only when the name and keyword rules fail and the index is
            // out of range or points to a used document. It picks the first unused document in list order.
            var primeiroLivre = enviados.FirstOrDefault(e => !ordensJaUsadas.Contains(e.Ordem));
            if (primeiroLivre != null)
            {
                ordensJaUsadas.Add(primeiroLivre.Ordem);
                return primeiroLivre.TipoDocumento;
            }

            return TipoDocumento.NaoDefinido;
        }

        /// <summary>
        /// Compara o nome gravado com o nome devolvido pela Unico tolerando extensão,
        /// acento, maiúsculas/minúsculas e nomes contidos um no outro.
        /// </summary>
        public static bool NomesEquivalentes(string gravado, string unico)
        {
            if (string.IsNullOrWhiteSpace(gravado) || string.IsNullOrWhiteSpace(unico))
                return false;

            string a = Normalizar(gravado);
            string b = Normalizar(unico);
            if (string.IsNullOrEmpty(a) || string.IsNullOrEmpty(b))
                return false;

            // Containment works in both directions. For example, "termo" matches "termo adesao
            // cartao" and the reverse is also true. This is why a match is accepted only when it
            // is unique.
            return a == b || a.Contains(b) || b.Contains(a);
        }

        /// <summary>
        /// Caso o nome devolvido seja uma referência curta (ex.: "CCB", "contrato"), tenta mapear
        /// a partir das palavras-chave típicas de cartão benefício.
        /// </summary>
        private static PropostaAssinaturaUnico TentarPorPalavraChave(string nomeDocumentoUnico, IList<PropostaAssinaturaUnico> enviados, ISet<int> ordensJaUsadas)
        {
            string nome = Normalizar(nomeDocumentoUnico);
            var livres = enviados.Where(e => !ordensJaUsadas.Contains(e.Ordem)).ToList();
            if (livres.Count == 0)
                return null;

            // The CCB check runs before the termo check, so a name containing both keywords is
            // tried as a CCB first. It falls back to termo only if there is not exactly one free
            // CCB document.
            if (EhCcb(nome))
            {
                var ccb = livres.Where(EhTipoCcb).ToList();
                if (ccb.Count == 1)
                    return ccb[0];
            }

            if (EhTermo(nome))
            {
                var termo = livres.Where(EhTipoTermo).ToList();
                if (termo.Count == 1)
                    return termo[0];
            }

            return null;
        }

        /// <summary>
        /// The name must already be normalized: lower case and without accents. That is why
        /// "cedula" and "cartao" are written without diacritics.
        /// </summary>
        private static bool EhCcb(string nomeNormalizado) =>
            nomeNormalizado.Contains("cedula") ||
            nomeNormalizado.Contains("ccb") ||
            nomeNormalizado.Contains("cartao beneficio");

        private static bool EhTermo(string nomeNormalizado) =>
            nomeNormalizado.Contains("termo");

        private static bool EhTipoCcb(PropostaAssinaturaUnico documento)
        {
            var tipo = documento.TipoDocumento;
            return tipo == TipoDocumento.CartaoBeneficioCCB ||
                   tipo == TipoDocumento.CartaoBeneficioCCBSemSeguro;
        }

        private static bool EhTipoTermo(PropostaAssinaturaUnico documento)
        {
            var tipo = documento.TipoDocumento;
            return tipo == TipoDocumento.TermoCientificacaoCartao ||
                   tipo == TipoDocumento.TermoAutorizacaoCartaoDigital ||
                   tipo == TipoDocumento.TermoAutorizacaoCartaoECPF ||
                   tipo == TipoDocumento.TermoAutorizacaoCartaoDigitalSemSeguro;
        }

        private static string Normalizar(string valor)
        {
            // The extension is removed first, so "Contrato.PDF" and "contrato" both normalize to
            // "contrato". A path is reduced to its file name.
            string semExtensao = Path.GetFileNameWithoutExtension(valor) ?? valor;
            // FormD splits an accented letter into a base letter plus a combining mark. The loop
            // then drops the mark, so "cédula" becomes "cedula".
            string sujo = semExtensao.Trim().ToLowerInvariant().Normalize(NormalizationForm.FormD);
            StringBuilder sb = new StringBuilder(sujo.Length);
            foreach (char c in sujo)
            {
                if (CharUnicodeInfo.GetUnicodeCategory(c) != UnicodeCategory.NonSpacingMark)
                    sb.Append(c);
            }
            return sb.ToString().Normalize(NormalizationForm.FormC);
        }
    }
}
