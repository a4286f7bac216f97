// Stand-in for the maker's utility library IXTEREN.Util, which can't be had: ties a routine to its
// permission code and the pages that code grants.
using System;

namespace IXTEREN.Util.Atributos
{
    [AttributeUsage(AttributeTargets.Field, AllowMultiple = true)]
    public class RotaRotinaAttribute : Attribute
    {
        /// <summary>
        /// The permission code first, then the pages it grants.
        /// </summary>
        public RotaRotinaAttribute(params string[] pCodigoEPaginas)
        {
        }
    }
}
