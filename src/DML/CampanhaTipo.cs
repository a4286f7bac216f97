/*
 * Serializable code-and-description pair for a campaign type, plus a list of them; Campanha
 * carries the same pair in CodigoTipoCampanha and DescricaoTipoCampanha.
 */
using System;
using System.Collections.Generic;

namespace IXTEREN.Cartao.DML
{
    #region Classe CampanhaTipo

    [Serializable]
    public class CampanhaTipo
    {
        public int Codigo { get; set; }
        public string Descricao { get; set; }
    }

    #endregion

    #region Classe CampanhasTipo

    [Serializable]
    public class CampanhasTipo : List<CampanhaTipo>
    {
        /// <summary>
        /// Construtor vazio (para outras peneiras...)
        /// </summary>
        public CampanhasTipo() : base() { }
    }

    #endregion
}
