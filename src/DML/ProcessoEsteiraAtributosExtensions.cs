using System.Reflection;

namespace IXTEREN.Cartao.DML
{
    /// <summary>
    /// Métodos de extensão que leem os atributos dos processos de esteira.
    /// </summary>
    public static class ProcessoEsteiraAtributosExtensions
    {
        /// <summary>
        /// Verdade, caso o processo tenha o atributo "PermiteAlterarProcessamentoEmLote".
        /// </summary>
        public static bool GetPermiteAlterarProcessamentoEmLote(this TiposCartao.ProcessoEsteira pProcesso)
        {
            FieldInfo info = pProcesso.GetType().GetField(pProcesso.ToString());
            return info != null && info.IsDefined(typeof(PermiteAlterarProcessamentoEmLote), false);
        }

        /// <summary>
        /// Verdade, caso o processo tenha o atributo "PermiteAlterarRetornoDeFluxo".
        /// </summary>
        public static bool GetPermiteAlterarRetornoDeFluxo(this TiposCartao.ProcessoEsteira pProcesso)
        {
            FieldInfo info = pProcesso.GetType().GetField(pProcesso.ToString());
            return info != null && info.IsDefined(typeof(PermiteAlterarRetornoDeFluxo), false);
        }
    }
}
