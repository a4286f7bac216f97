using System;

namespace IXTEREN.Cartao.DML
{
    /// <summary>
    /// Marca um processo de esteira cuja opção de retorno de fluxo pode ser alterada.
    /// </summary>
    [AttributeUsage(AttributeTargets.Field)]
    public class PermiteAlterarRetornoDeFluxo : Attribute
    {
    }
}
