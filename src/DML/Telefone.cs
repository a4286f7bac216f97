/*
 * Serializable phone entry whose type and carrier enums come from IXTEREN.Padrao.DML, plus a list
 * type of entries. Area code and number are strings, so leading zeros and formatting stay as
 * given.
 */
using System;
using System.Collections.Generic;
using IXTEREN.Padrao.DML;

namespace IXTEREN.Cartao.DML
{
    #region Classe Telefone

    [Serializable]
    public class Telefone
    {
        public Tipos.TipoTelefone TipoTelefone { get; set; }
        public string DDD { get; set; }
        public string NumeroTelefone { get; set; }
        public Tipos.TipoOperadora Operadora { get; set; }
    }

    #endregion

    #region Classe Telefones

    [Serializable]
    public class Telefones : List<Telefone>
    {
        /// <summary>
        /// Construtor vazio (para outras peneiras...)
        /// </summary>
        public Telefones() : base() { }
    }

    #endregion
}
