using System;
using System.Collections.Generic;

namespace IXTEREN.Cartao.DML
{
    #region Classe Operador

    [Serializable]
    public class Operador
    {
        public string CPF { get; set; }
        public string Codigo { get; set; }
        public string CodigoBanco { get; set; }
        public BaseCadastro DadosCadastro { get; set; } = new BaseCadastro();
        public List<string> Email { get; set; }
        public Endereco EnderecoComercial { get; set; } = new Endereco();
        public Gerente GerenteOperador { get; set; } = new Gerente();
        public string NomeOperador { get; set; }
        public string NumeroCertificacao { get; set; }
        public Telefone TelefoneCelular { get; set; } = new Telefone();
        public Telefone TelefoneComercial { get; set; } = new Telefone();
    }

    #endregion

    #region Classe Operadores

    [Serializable]
    public class Operadores : List<Operador>
    {
    }

    #endregion
}
