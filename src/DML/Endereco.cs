/*
 * Serializable postal address with a type from IXTEREN.Padrao.DML, plus a list type. Gerente,
 * Loja, Operador and Matriz each start with a fresh empty Endereco, and the dispatchers read its
 * fields one by one.
 */
using System;
using System.Collections.Generic;
using IXTEREN.Padrao.DML;

namespace IXTEREN.Cartao.DML
{
    #region Classe Endereco

    [Serializable]
    public class Endereco
    {
        public Tipos.TipoEndereco TipoEndereco { get; set; }
        public string CEP { get; set; }
        public string Logradouro { get; set; }
        public string Numero { get; set; }
        public string Complemento { get; set; }
        public string Bairro { get; set; }
        public string Cidade { get; set; }
        public string UF { get; set; }
        /// <summary>
        /// Coordinates are stored as strings, not numbers, so no parsing or range check happens
        /// here.
        /// </summary>
        public string Latitude { get; set; }
        public string Longitude { get; set; }
    }

    #endregion

    #region Classe Enderecos

    [Serializable]
    public class Enderecos : List<Endereco>
    {
        /// <summary>
        /// Construtor vazio (para outras peneiras...)
        /// </summary>
        public Enderecos() : base() { }
    }

    #endregion
}
