/*
 * Serializable named, sequenced set of customer fields, plus a list type of these sets; each field
 * entry keeps its own Obrigatorio and Exibir flags.
 */
using System;
using System.Collections.Generic;

namespace IXTEREN.Cartao.DML
{
    #region Classe CampoObrigatorio

    [Serializable]
    public class CampoObrigatorio
    {
        public int ID { get; set; }
        public int NumeroSequencial { get; set; }
        public string Nome { get; set; }
        /// <summary>
        /// This property has no initializer, so it stays null until assigned.
        /// </summary>
        public CamposDisponiveis CamposDisponiveis { get; set; }
    }

    #endregion

    #region Classe CamposObrigatorios

    [Serializable]
    public class CamposObrigatorios : List<CampoObrigatorio>
    {
        /// <summary>
        /// Construtor vazio (para outras peneiras...)
        /// </summary>
        public CamposObrigatorios() : base() { }
    }

    #endregion
}
