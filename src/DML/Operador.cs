/*
 * Serializable sales-operator record under a manager, with address, phones, e-mails and
 * registration data, plus a list type.
 */
using System;
using System.Collections.Generic;

namespace IXTEREN.Cartao.DML
{
    #region Classe Operador

    [Serializable]
    public class Operador
    {
        public string Codigo { get; set; }
        /// <summary>
        /// Building an Operador also builds its Gerente and that Gerente's Promotora.
        /// </summary>
        public Gerente GerenteOperador { get; set; } = new Gerente();
        public string NomeOperador { get; set; }
        public string CPF { get; set; }
        public string NumeroCertificacao { get; set; }
        public string CodigoBanco { get; set; }
        public Endereco EnderecoComercial { get; set; } = new Endereco();
        public Telefone TelefoneComercial { get; set; } = new Telefone();
        public Telefone TelefoneCelular { get; set; } = new Telefone();
        /// <summary>
        /// Unlike the nested objects, Email starts null, and DispatcherOperador.IncluirOperador
        /// filters it, so it must be set before that call. For example, the list A, blank, B is
        /// sent as "A;B;".
        /// </summary>
        public List<string> Email { get; set; }
        public BaseCadastro DadosCadastro { get; set; } = new BaseCadastro();
    }

    #endregion

    #region Classe Operadores

    [Serializable]
    public class Operadores : List<Operador>
    {
    }

    #endregion
}
