/*
 * PropostaObservacao is one serializable note on a proposal: the proposal number and a sequence
 * number, the text, its date, the user code and login, and an internal flag. PropostasObservacao
 * is a plain List of these notes.
 */
using System;
using System.Collections.Generic;

namespace IXTEREN.Cartao.DML
{
    #region Classe PropostaObservacao

    [Serializable]
    public class PropostaObservacao
    {
        public int NumeroProposta { get; set; }
        public int Sequencial { get; set; }
        public string Observacao { get; set; }
        public DateTime DataObservacao { get; set; }
        public int CodigoUsuario { get; set; }
        /// <summary>
        /// Defaults to false, so a note created without setting this flag counts as not internal.
        /// </summary>
        public bool ObservacaoInterna { get; set; }
        public string LoginUsuario { get; set; }
    }

    #endregion

    #region Classe PropostasObservacao

    [Serializable]
    public class PropostasObservacao : List<PropostaObservacao>
    {
        /// <summary>
        /// Construtor vazio (para outras peneiras...)
        /// </summary>
        public PropostasObservacao() : base() { }
    }

    #endregion
}
