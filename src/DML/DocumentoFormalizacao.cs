using System;
using System.Collections.Generic;

namespace IXTEREN.Cartao.DML
{
    #region Classe DocumentoFormalizacao

    [Serializable]
    public class DocumentoFormalizacao
    {
        public DateTime DataCadastro { get; set; }
        public string Key { get; set; }
        public string Nome { get; set; }
        public bool Recebido { get; set; }
    }

    #endregion
}
