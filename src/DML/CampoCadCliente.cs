/*
 * Serializable entry describing one customer registration field by name and label, with flags for
 * whether it is required and whether it is shown. CamposDisponiveis lists these entries and is the
 * type that CampoObrigatorio holds.
 */
using System;
using System.Collections.Generic;

namespace IXTEREN.Cartao.DML
{
    #region Classe CampoCadCliente

    [Serializable]
    public class CampoCadCliente
    {
        public string NomeCampo { get; set; }
        public string DescricaoCampo { get; set; }
        public bool Obrigatorio { get; set; }
        public bool Exibir { get; set; }
    }

    #endregion

    #region Classe CamposDisponiveis

    [Serializable]
    public class CamposDisponiveis : List<CampoCadCliente>
    {
        /// <summary>
        /// Construtor vazio (para outras peneiras...)
        /// </summary>
        public CamposDisponiveis() : base() { }
    }

    #endregion
}
