/*
 * Three serializable string settings: UsuarioFacil, SenhaFacil and URLFacil, each null until
 * assigned.
 */
using System;
using System.Collections.Generic;

namespace IXTEREN.Cartao.DML
{
    #region Classe ParametrosConsigFacil

    [Serializable]
    public class ParametrosConsigFacil
    {
        public string UsuarioFacil { get; set; }
        public string SenhaFacil { get; set; }
        public string URLFacil { get; set; }
    }

    #endregion
}
