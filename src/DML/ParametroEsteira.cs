using System;
using System.Collections.Generic;

namespace IXTEREN.Cartao.DML
{
    #region Classe ParametroEsteira

    [Serializable]
    public class ParametroEsteira
    {

    }

    #endregion

    #region Classe ParametrosEsteira

    [Serializable]
    public class ParametrosEsteira : List<ParametroEsteira>
    {
        /// <summary>
        /// Construtor vazio (para outras peneiras...)
        /// </summary>
        public ParametrosEsteira() : base() { }
        /// <summary>
        /// Construtor
        /// </summary>
        /// <param name="pList"></param>
        public ParametrosEsteira(List<ParametroEsteira> pList) : base(pList) { }
    }

    #endregion
}
