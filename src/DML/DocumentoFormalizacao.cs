/*
 * Serializable record of one formalization document: a key, its name, when it was registered and
 * whether it has been received.
 */
using System;
using System.Collections.Generic;

namespace IXTEREN.Cartao.DML
{
    #region Classe DocumentoFormalizacao

    [Serializable]
    public class DocumentoFormalizacao
    {
        public string Key { get; set; }
        public string Nome { get; set; }
        public DateTime DataCadastro { get; set; }
        public bool Recebido { get; set; }
    }

    #endregion
}
