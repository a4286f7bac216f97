// Stand-in for the maker's utility library IXTEREN.Util, which can't be had: reads the
// [DefaultValue] (stored code) and [Description] (text shown) of enum members, and back.
using IXTEREN.Util.DML;
using System;
using System.ComponentModel;
using System.Linq;
using System.Reflection;

namespace IXTEREN.Util.Tipos
{
    public static class EnumExtensions
    {
        /// <summary>
        /// The member's [DefaultValue] as text; empty for a declared member without one (such as
        /// ProcessoEsteira.NaoDefinido, an activity with no process); throws when the value is no
        /// declared member.
        /// </summary>
        public static string ToDefaultValue(this Enum pEnum)
        {
            DefaultValueAttribute atributo = ObterAtributo<DefaultValueAttribute>(pEnum);
            if (atributo == null && Enum.IsDefined(pEnum.GetType(), pEnum))
            {
                return string.Empty;
            }
            if (atributo == null)
            {
                throw new ArgumentException(string.Format("O item {0} de {1} não possui valor default", pEnum, pEnum.GetType().Name));
            }
            return Convert.ToString(atributo.Value);
        }

        /// <summary>
        /// The member's [Description]; its name when it has none.
        /// </summary>
        public static string ToDescription(this Enum pEnum)
        {
            DescriptionAttribute atributo = ObterAtributo<DescriptionAttribute>(pEnum);
            return atributo == null ? pEnum.ToString() : atributo.Description;
        }

        /// <summary>
        /// The member's position among the declared members.
        /// </summary>
        public static int ToIndex(this Enum pEnum)
        {
            return Array.IndexOf(Enum.GetValues(pEnum.GetType()), pEnum);
        }

        /// <summary>
        /// The member whose [DefaultValue] is the given code; throws when none is.
        /// </summary>
        public static T GetEnumValueFromDefaultValue<T>(this string pValor)
        {
            return (T)pValor.GetEnumByDefaultValue(typeof(T));
        }

        /// <summary>
        /// The member whose [Description] is the given text; throws when none is.
        /// </summary>
        public static T GetEnumValueFromDescription<T>(this string pValor)
        {
            foreach (FieldInfo campo in typeof(T).GetFields(BindingFlags.Public | BindingFlags.Static))
            {
                DescriptionAttribute atributo = campo.GetCustomAttribute<DescriptionAttribute>(false);
                if (atributo != null && atributo.Description == pValor)
                {
                    return (T)campo.GetValue(null);
                }
            }
            throw new ArgumentException(string.Format("Nenhum item encontrado para a descrição '{0}' em {1}", pValor, typeof(T).Name));
        }

        private static T ObterAtributo<T>(Enum pEnum) where T : Attribute
        {
            FieldInfo campo = pEnum.GetType().GetField(pEnum.ToString());
            return campo?.GetCustomAttributes(typeof(T), false).FirstOrDefault() as T;
        }
    }
}
