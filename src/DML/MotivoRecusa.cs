/*
 * Serializable refusal reason as a code and a description, plus a plain list type with no members
 * of its own.
 */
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
    }

    #endregion
}
