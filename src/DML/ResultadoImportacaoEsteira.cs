/*
 * Serializable result record of counts and text. ProcessosOmitidos is not initialized, so it stays
 * null rather than empty unless a caller assigns a list.
 */
using System;
using System.Collections.Generic;

namespace IXTEREN.Cartao.DML
{
    #region Classe ResultadoImportacaoEsteira

    [Serializable]
    public class ResultadoImportacaoEsteira
    {
        public int CodigoEsteira { get; set; }
        public string Nome { get; set; }
        public ModoImportacaoEsteira Modo { get; set; }
        public int QuantidadeAtividades { get; set; }
        public IList<string> ProcessosOmitidos { get; set; }
        public string ObservacaoAuditoria { get; set; }
    }

    #endregion
}
