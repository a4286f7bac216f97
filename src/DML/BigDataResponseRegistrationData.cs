/*
 * Serializable type with no members; instances carry no fields at all.
 */
using System;
using System.Collections.Generic;

namespace IXTEREN.Cartao.DML
{
    #region Classe BigDataResponseRegistrationData

    [Serializable]
    public class BigDataResponseRegistrationData
    {

    }

    #endregion
}
