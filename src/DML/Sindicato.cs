using System;
using System.Collections.Generic;

namespace IXTEREN.Cartao.DML
{
    #region Classe Sindicato

    [Serializable]
    public class Sindicato
    {

    }

    #endregion

    #region Classe Sindicatos

    [Serializable]
    public class Sindicatos : List<Sindicato>
    {
        /// <summary>
        /// Construtor vazio (para outras peneiras...)
        /// </summary>
        public Sindicatos() : base() { }
        /// <summary>
        /// Construtor
        /// </summary>
        /// <param name="pList"></param>
        public Sindicatos(List<Sindicato> pList) : base(pList) { }
    }

    #endregion
}
