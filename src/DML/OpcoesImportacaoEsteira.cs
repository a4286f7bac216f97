using System;
using System.Collections.Generic;

namespace IXTEREN.Cartao.DML
{
    #region Classe OpcoesImportacaoEsteira

    [Serializable]
    public class OpcoesImportacaoEsteira
    {
        public int CodigoDestino { get; set; }
        public string Json { get; set; }
        public string LoginUsuario { get; set; }
        public ModoImportacaoEsteira Modo { get; set; }
        public string Nome { get; set; }
        public string NomeArquivo { get; set; }
        public ICollection<string> ProcessosDisponiveis { get; set; }
        public long TamanhoArquivo { get; set; }
    }

    #endregion
}
