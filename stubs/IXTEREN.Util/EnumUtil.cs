// Stand-in for the maker's utility library IXTEREN.Util, which can't be had: reverse look-up of
// an enum member by its [DefaultValue].
using System;
using System.ComponentModel;
using System.Reflection;

namespace IXTEREN.Util.DML
{
    public static class EnumUtil
    {
        /// <summary>
        /// The member of pTipoEnum whose [DefaultValue] is the given code, in any case; throws when
        /// none is.
        /// </summary>
        public static object GetEnumByDefaultValue(this string pDefaultValue, Type pTipoEnum)
        {
            foreach (FieldInfo campo in pTipoEnum.GetFields(BindingFlags.Public | BindingFlags.Static))
            {
                DefaultValueAttribute atributo = campo.GetCustomAttribute<DefaultValueAttribute>(false);
                if (atributo != null && string.Equals(Convert.ToString(atributo.Value), pDefaultValue, StringComparison.OrdinalIgnoreCase))
                {
                    return campo.GetValue(null);
                }
            }
            throw new ArgumentException(string.Format("Nenhum item encontrado para a valor default '{0}' em {1}", pDefaultValue, pTipoEnum.Name));
        }
    }
}
