/*
 * Chooses whether an esteira import creates a new record or overwrites one.
 */
using System;

namespace IXTEREN.Cartao.DML
{
    [Serializable]
    public enum ModoImportacaoEsteira
    {
        Novo = 0,
        Sobrescrever = 1
    }
}
