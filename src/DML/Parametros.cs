/*
 * Gathers every parameter group declared alongside it into one serializable object: one property
 * per group type, plus a list of ParametroRiscoMaximo limits. There is no constructor, so each
 * group property and LimitesRiscoMaximo stay null until a caller assigns them. Code reading a
 * group's fields must therefore check that group for null first. Because the class is marked
 * [Serializable], every group it references must be serializable too, and each group type shown
 * here is.
 */
using System;
using System.Collections.Generic;

namespace IXTEREN.Cartao.DML
{
    #region Classe Parametros

    [Serializable]
    public class Parametros
    {
        /// <summary>
        /// Runtime serialization records the backing field generated for each auto-property, and
        /// that field's name comes from the property name. Renaming any property here would stop
        /// earlier serialized data from mapping back onto it.
        /// </summary>
        public ParametrosWebServiceFuncao parametrosWebservicefuncao { get; set; }
        public ParametrosGerais Gerais { get; set; }
        public ParametrosCodigoLiberacao parametrosCodigoLiberacao { get; set; }
        public ParametrosSaa parametrosSsa { get; set; }
        public ParametrosBpo parametrosBpo { get; set; }
        public ParametrosAvancard parametrosAvancard { get; set; }
        public ParametrosMaxima parametrosMaxima { get; set; }
        public ParametrosSaaSiape parametrosSaaSiape { get; set; }
        public ParametrosFormalizacaoDigital parametrosFormalizacaodigital { get; set; }
        public ParametrosNaoPerturbe parametrosNaoperturbe { get; set; }
        public ParametrosCredilink parametrosCredilink { get; set; }
        public ParametrosLecca parametrosLecca { get; set; }
        public ParametrosVortx parametrosVortx { get; set; }
        public ParametrosCerq parametrosCerq { get; set; }
        public ParametrosKdb parametrosKdb { get; set; }
        public ParametrosMcc parametrosMcc { get; set; }
        public ParametrosNeoConsig parametrosNeoconsig { get; set; }
        public ParametrosD4sign parametrosD4sign { get; set; }
        public ParametrosClicksign parametrosClicksign { get; set; }
        public ParametrosBigdata parametrosBigdata { get; set; }
        public ParametrosCartos parametrosCartos { get; set; }
        public ParametrosApiAutbank parametrosAutbank { get; set; }
        public ParametrosUy3 parametrosUy3 { get; set; }
        public ParametrosCdcBank parametrosCdcbank { get; set; }
        public ParametrosZetra parametrosZetra { get; set; }
        public ParametrosConsigFacil parametrosConsigfacil { get; set; }
        public ParametrosUnico parametrosUnico { get; set; }
        public ParametrosQiTech parametrosQitech { get; set; }
        public ParametrosQiSign parametrosQisign { get; set; }
        public ParametrosCip parametrosCip { get; set; }
        public ParametrosMonbank parametrosMonbank { get; set; }
        public ParametrosCcb parametrosCcb { get; set; }
        public ParametrosPeak parametrosPeak { get; set; }
        public ParametrosRamam parametrosRamam { get; set; }
        public ParametrosRms parametrosRms { get; set; }
        public ParametrosSafeConsig parametrosSafeconsig { get; set; }
        public ParametrosBankTools parametrosBanktools { get; set; }
        public ParametrosBmp parametrosBmp { get; set; }
        public ParametrosWsLanlaLor parametrosWsLanlaLor { get; set; }
        /// <summary>
        /// A plain list with no key or ordering, so several entries may share an IdadeMaxima value,
        /// and nothing in this class chooses between them.
        /// </summary>
        public List<ParametroRiscoMaximo> LimitesRiscoMaximo { get; set; }
    }

    #endregion
}
