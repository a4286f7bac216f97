/*
 * Serializable filter saved under a user code, with a title, a filter type and the filter content,
 * plus a list type of them.
 */
using System;
using System.Collections.Generic;

namespace IXTEREN.Cartao.DML
{
    #region Classe Filtro

    [Serializable]
    public class Filtro
    {
        public int Codigo { get; set; }
        /// <summary>
        /// All the criteria are held in this one string; its format is left to whoever writes and
        /// reads it.
        /// </summary>
        public string Filtros { get; set; }
        public TiposCartao.TipoFiltro Tipo { get; set; }
        public string Titulo { get; set; }
        public int CodigoUsuario { get; set; }
        public DateTime DataCadastro { get; set; }
    }

    #endregion

    #region Classe Filtros

    [Serializable]
    public class Filtros : List<Filtro>
    {
        /// <summary>
        /// Construtor vazio (para outras peneiras...)
        /// </summary>
        public Filtros() : base() { }
    }

    #endregion
}
