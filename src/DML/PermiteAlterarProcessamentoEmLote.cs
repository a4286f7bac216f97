using System;

namespace IXTEREN.Cartao.DML
{
    /// <summary>
    /// Marca um processo de esteira cuja opção de processamento em lote pode ser alterada.
    /// </summary>
    [AttributeUsage(AttributeTargets.Field)]
    public class PermiteAlterarProcessamentoEmLote : Attribute
    {
    }
}
