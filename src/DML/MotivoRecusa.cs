using System;
using System.Collections.Generic;

namespace IXTEREN.Cartao.DML
{
    #region Classe MotivoRecusa

    [Serializable]
    public class MotivoRecusa
    {
        public int CodigoMotivo { get; set; }
        public string DescricaoMotivo { get; set; }
    }

    #endregion

    #region Classe MotivosRecusa

    [Serializable]
    public class MotivosRecusa : List<MotivoRecusa>
    {
        /// <summary>
        /// Construtor vazio (para outras peneiras...)
        /// </summary>
        public MotivosRecusa() : base() { }
        /// <summary>
        /// Construtor
        /// </summary>
        /// <param name="pList"></param>
        public MotivosRecusa(List<MotivoRecusa> pList) : base(pList) { }
    }

    #endregion
}
