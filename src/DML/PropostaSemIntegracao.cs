using System;

namespace IXTEREN.Cartao.DML
{
    /// <summary>
    /// Marca um tipo de proposta que não é enviado a nenhuma integração.
    /// </summary>
    [AttributeUsage(AttributeTargets.Field)]
    public class PropostaSemIntegracao : Attribute
    {
    }
}
