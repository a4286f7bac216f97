/*
 * Serializable record of a commercial manager reduced to code, CPF and name, plus a list type.
 * Unlike Gerente, the code here is an int, and there is no address, phone or promoter.
 */
using System;
using System.Collections.Generic;

namespace IXTEREN.Cartao.DML
{
    #region Classe GerenteComercial

    [Serializable]
    public class GerenteComercial
    {
        public int CodigoGerenteComercial { get; set; }
        public string CPFGerenteComercial { get; set; }
        public string NomeGerenteComercial { get; set; }
    }

    #endregion

    #region Classe GerentesComerciais

    [Serializable]
    public class GerentesComerciais : List<GerenteComercial>
    {
        /// <summary>
        /// Construtor vazio (para outras peneiras...)
        /// </summary>
        public GerentesComerciais() : base() { }
    }

    #endregion
}
