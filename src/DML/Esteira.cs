using System;
using System.Collections.Generic;

namespace IXTEREN.Cartao.DML
{
    #region Classe Esteira

    [Serializable]
    public class Esteira
    {
        public int CodigoEsteira { get; set; }
        public string NomeEsteira { get; set; }
        /// <summary>
        /// Código e nome, como "4 - Padrão".
        /// </summary>
        public string CodigoENomeEsteira { get { return CodigoEsteira + " - " + NomeEsteira; } }
    }

    #endregion

    #region Classe Esteiras

    [Serializable]
    public class Esteiras : List<Esteira>
    {
        /// <summary>
        /// Construtor vazio (para outras peneiras...)
        /// </summary>
        public Esteiras() : base() { }
    }

    #endregion
}
