using System;
using System.Collections.Generic;
using System.Linq;
using Newtonsoft.Json;

namespace IXTEREN.Cartao.DML
{
    /// <summary>
    /// Decide se dois filtros da esteira têm o mesmo título ou a mesma seleção.
    /// Ignora, na comparação do JSON da seleção, o total de registros e a ordem
    /// de chaves e de valores de lista.
    /// Título: trim + case-insensitive. Seleção: JSON normalizado.
    /// </summary>
    public static class FiltroEsteiraEquivalencia
    {
        // Única chave ignorada na comparação da seleção.
        private const string ChaveIgnorada = "total_registros";

        // Chaves cujo valor é uma lista separada por ';'.
        private static readonly string[] ChavesLista = { "atividades", "esteira_atividade", "situacao", "fase", "empregador" };

        /// <summary>Mesmo título: trim + case-insensitive.</summary>
        public static bool MesmoTitulo(string tituloA, string tituloB)
            => String.Equals((tituloA ?? String.Empty).Trim(), (tituloB ?? String.Empty).Trim(), StringComparison.OrdinalIgnoreCase);

        /// <summary>Mesma seleção (filtros JSON), ignorando total_registros e ordem de chaves/de valores de lista.</summary>
        public static bool MesmaSelecao(string jsonFiltrosA, string jsonFiltrosB)
        {
            // Absent, blank or unparseable JSON becomes an empty map, so two such inputs count as
            // the same selection.
            var a = Normalizar(Parse(jsonFiltrosA));
            var b = Normalizar(Parse(jsonFiltrosB));
            // Keys compare case-insensitively; values compare ordinally after normalization, so
            // "Abc" and "abc" differ.
            if (a.Count != b.Count)
                return false;
            foreach (var par in a)
                if (!b.TryGetValue(par.Key, out var vb) || !String.Equals(par.Value, vb, StringComparison.Ordinal))
                    return false;
            return true;
        }

        /// <summary>Primeiro filtro (ignorando o código indicado) com o mesmo título.</summary>
        public static Filtro EncontrarMesmoTitulo(IEnumerable<Filtro> filtros, string titulo, int codigoIgnorar = 0)
        {
            if (filtros == null || String.IsNullOrWhiteSpace(titulo))
                return null;
            // Filters with Codigo 0 are skipped as well as the one being edited; a blank title
            // never matches anything.
            return filtros.FirstOrDefault(f => f != null && f.Codigo != 0 && f.Codigo != codigoIgnorar && MesmoTitulo(f.Titulo, titulo));
        }

        /// <summary>Primeiro filtro (ignorando o código indicado) com a mesma seleção.</summary>
        public static Filtro EncontrarMesmaSelecao(IEnumerable<Filtro> filtros, string jsonFiltros, int codigoIgnorar = 0)
        {
            if (filtros == null)
                return null;
            // Unlike the title search, a null or empty jsonFiltros is still compared and matches
            // any filter whose selection normalizes to nothing.
            return filtros.FirstOrDefault(f => f != null && f.Codigo != 0 && f.Codigo != codigoIgnorar && MesmaSelecao(f.Filtros, jsonFiltros));
        }

        private static Dictionary<string, string> Parse(string jsonFiltros)
        {
            var resultado = new Dictionary<string, string>(StringComparer.OrdinalIgnoreCase);
            if (String.IsNullOrWhiteSpace(jsonFiltros))
                return resultado;
            try
            {
                // Nested objects or arrays end up as their JSON text through Convert.ToString, so
                // their inner formatting takes part in the comparison.
                var objeto = JsonConvert.DeserializeObject<Dictionary<string, object>>(jsonFiltros);
                if (objeto == null)
                    return resultado;
                foreach (var par in objeto)
                    resultado[par.Key] = par.Value == null ? String.Empty : Convert.ToString(par.Value);
            }
            catch (JsonException)
            {
                // Malformed JSON yields an empty selection rather than an exception.
                return resultado;
            }
            return resultado;
        }

        private static Dictionary<string, string> Normalizar(Dictionary<string, string> origem)
        {
            var normalizado = new Dictionary<string, string>(StringComparer.OrdinalIgnoreCase);
            if (origem == null)
                return normalizado;
            foreach (var par in origem)
            {
                if (String.Equals(par.Key, ChaveIgnorada, StringComparison.OrdinalIgnoreCase))
                    continue;
                var valorNormalizado = NormalizarValor(par.Key, par.Value);
                // Keys whose value normalizes to empty are dropped, so {"fase":""} equals {}.
                if (!String.IsNullOrEmpty(valorNormalizado))
                    normalizado[par.Key] = valorNormalizado;
            }
            return normalizado;
        }

        private static string NormalizarValor(string chave, string valor)
        {
            if (String.IsNullOrWhiteSpace(valor))
                return String.Empty;
            valor = valor.Trim();
            if (ChavesLista.Any(c => String.Equals(c, chave, StringComparison.OrdinalIgnoreCase)))
            {
                // List values are trimmed, deduplicated of blanks and "0", and sorted
                // case-insensitively: " b;A;0;;a " becomes "A;a;b".
                var ordenada = valor.Split(new[] { ';' }, StringSplitOptions.RemoveEmptyEntries)
                    .Select(p => p.Trim())
                    .Where(p => p.Length > 0 && p != "0")
                    .OrderBy(p => p, StringComparer.OrdinalIgnoreCase);
                return String.Join(";", ordenada);
            }
            // A scalar "0" is treated like an unset value and dropped.
            return valor == "0" ? String.Empty : valor;
        }
    }
}
