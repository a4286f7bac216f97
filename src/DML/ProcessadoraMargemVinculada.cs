using System;

namespace IXTEREN.Cartao.DML
{
    /// <summary>
    /// Liga um layout de consignação à processadora de margem que o atende; lido por
    /// <see cref="TiposCartaoExtensions.ObterProcessadoraMargem"/>.
    /// </summary>
    [AttributeUsage(AttributeTargets.Field)]
    public class ProcessadoraMargemVinculada : Attribute
    {
        public TiposCartao.ProcessadoraMargem processadoraMargem;

        public ProcessadoraMargemVinculada(TiposCartao.ProcessadoraMargem pProcessadoraMargem)
        {
            processadoraMargem = pProcessadoraMargem;
        }
    }
}
