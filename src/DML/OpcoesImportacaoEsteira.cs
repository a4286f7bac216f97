/*
 * Serializable options for importing a workflow model: the JSON text, a name, a mode, the
 * destination code, the processes available, and the user and source file details.
 */
using System;
using System.Collections.Generic;

namespace IXTEREN.Cartao.DML
{
    #region Classe OpcoesImportacaoEsteira

    [Serializable]
    public class OpcoesImportacaoEsteira
    {
        public string Json { get; set; }
        public string Nome { get; set; }
        public ModoImportacaoEsteira Modo { get; set; }
        public int CodigoDestino { get; set; }
        public ICollection<string> ProcessosDisponiveis { get; set; }
        public string LoginUsuario { get; set; }
        public string NomeArquivo { get; set; }
        public long TamanhoArquivo { get; set; }
    }

    #endregion
}
