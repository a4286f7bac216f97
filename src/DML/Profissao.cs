/*
 * Profissao is a serializable record implementing IProfissao, with an Id, a NaturezaOcupacao enum
 * value and three strings. Profissoes is a List of them that also implements IProfissoes. Nothing
 * here makes Codigo or IdExterno unique.
 */
using System;
using System.Collections.Generic;
using IXTEREN.Cartao.Interfaces.Models;

namespace IXTEREN.Cartao.DML
{
    #region Classe Profissao

    [Serializable]
    public class Profissao : IProfissao
    {
        public int Id { get; set; }
        public TiposCartao.NaturezaOcupacao NaturezaOcupacao { get; set; }
        public string Codigo { get; set; }
        public string Descricao { get; set; }
        public string IdExterno { get; set; }
    }

    #endregion

    #region Classe Profissoes

    [Serializable]
    public class Profissoes : List<Profissao>, IProfissoes
    {
        /// <summary>
        /// Construtor vazio (para outras peneiras...)
        /// </summary>
        public Profissoes() : base() { }
    }

    #endregion
}
