/*
 * Both types are empty: Sindicato has no members, and Sindicatos is a plain list of them.
 */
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
    }

    #endregion
}
