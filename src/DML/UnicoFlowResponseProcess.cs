/*
 * Response contracts for an identity and signing process service, written in two styles. The first
 * region and the file-content classes use data-contract attributes, so their keys are the property
 * names as written, including capitalised ones such as Id and Error. The GetProcess classes
 * instead use Newtonsoft JsonProperty names, mapping camelCase and snake_case keys onto
 * properties. Their nesting runs from UnicoFlowResponseGetProcess through the process details to
 * person, authentication info, score, services, documents and document data.
 * UnicoSignDocumentDetails nests itself and exposes a computed name that falls back one level into
 * Data.
 */
using System;
using System.Collections.Generic;
using System.Runtime.Serialization;

namespace IXTEREN.Cartao.DML
{
	#region Novas DMLs
	[DataContract]
	public class UnicoFlowResponseProcess
	{
		/// <summary>
		/// With no Name set, the keys are process and Error exactly, while the GetProcess response
		/// maps a lowercase error key instead.
		/// </summary>
		[DataMember]
		public UnicoFlowProcessDetails process { get; set; }
		[DataMember]
		public UnicoResponseError Error { get; set; }

    }

    [DataContract]
    public class UnicoFlowProcessDetails
    {
		[DataMember]
		public string Id { get; set; }
		[DataMember]
		public string CompanyBranchId { get; set; }
		[DataMember]
		public string Flow { get; set; }
		[DataMember]
		public string CallbackUri { get; set; }
		[DataMember]
		public string UserRedirectUrl { get; set; }
		[DataMember]
		public string State { get; set; }
		[DataMember]
		public UnicoFlowPersonDetails Person { get; set; }
		[DataMember]
		public string Purpose { get; set; }
		[DataMember]
		public UnicoFlowAuthenticationInfo AuthenticationInfo { get; set; }
		[DataMember]
		public List<string> Capacities { get; set; }
		/// <summary>
		/// A non-nullable DateTime, so an absent expiry reads as DateTime.MinValue.
		/// </summary>
		[DataMember]
		public DateTime ExpiresAt { get; set; }
		[DataMember]
		public string Token { get; set; }

    }

    [DataContract]
    public class UnicoFlowPersonDetails
    {
		[DataMember]
		public string DuiType { get; set; }
		[DataMember]
		public string DuiValue { get; set; }
		[DataMember]
		public string FriendlyName { get; set; }
		[DataMember]
		public string Phone { get; set; }
		[DataMember]
		public string Email { get; set; }
		[DataMember]
		public List<UnicoFlowNotification> Notifications { get; set; }
    }

    [DataContract]
    public class UnicoFlowAuthenticationInfo
    {
    }
	#endregion

	#region GetProcess
	/// <summary>
	/// Carries no DataContract attribute; Newtonsoft maps the keys process, error and
	/// clientReferenceId onto it through the JsonProperty names.
	/// </summary>
	public class UnicoFlowResponseGetProcess
    {
		[Newtonsoft.Json.JsonProperty("process")]
		public UnicoFlowGetProcessDetails Process { get; set; }
		[Newtonsoft.Json.JsonProperty("error")]
		public UnicoResponseError Error { get; set; }
		[Newtonsoft.Json.JsonProperty("clientReferenceId")]
		public string clientReferenceId { get; set; }

		/// <summary>
		/// Returns only clientReferenceId, so the text never includes Process or Error. For
		/// clientReferenceId abc it returns [clientReferenceId=abc], and for null it returns
		/// [clientReferenceId=].
		/// </summary>
		public override string ToString()
        {
			return $"[clientReferenceId={clientReferenceId}]";
        }
    }

	public class UnicoFlowGetProcessDetails
	{
		[Newtonsoft.Json.JsonProperty("id")]
		public string Id { get; set; }
		[Newtonsoft.Json.JsonProperty("flow")]
		public string Flow { get; set; }
		[Newtonsoft.Json.JsonProperty("companyBranchId")]
		public string CompanyBranchId { get; set; }
		[Newtonsoft.Json.JsonProperty("callbackUri")]
		public string CallbackUri { get; set; }
		[Newtonsoft.Json.JsonProperty("userRedirectUrl")]
		public string UserRedirectUrl { get; set; }
		[Newtonsoft.Json.JsonProperty("state")]
		public string State { get; set; }
		[Newtonsoft.Json.JsonProperty("result")]
		public string Result { get; set; }
		[Newtonsoft.Json.JsonProperty("person")]
		public UnicoFlowGetProcessPersonDetails Person { get; set; }
		[Newtonsoft.Json.JsonProperty("purpose")]
		public string Purpose { get; set; }
		[Newtonsoft.Json.JsonProperty("authenticationInfo")]
		public UnicoFlowGetProcessAuthenticationInfo AuthenticationInfo { get; set; }
		[Newtonsoft.Json.JsonProperty("capacities")]
		public List<string> Capacities { get; set; }
		[Newtonsoft.Json.JsonProperty("services")]
		public List<UnicoFlowService> Services { get; set; }
		/// <summary>
		/// All three dates are non-nullable DateTime. Newtonsoft leaves DateTime.MinValue when a
		/// key is absent, but a key present with a null value, such as a null finishedAt, makes the
		/// whole deserialization throw.
		/// </summary>
		[Newtonsoft.Json.JsonProperty("createdAt")]
		public DateTime CreatedAt { get; set; }
		[Newtonsoft.Json.JsonProperty("finishedAt")]
		public DateTime FinishedAt { get; set; }
		[Newtonsoft.Json.JsonProperty("expiresAt")]
		public DateTime ExpiresAt { get; set; }

	}

	public class UnicoFlowGetProcessPersonDetails
	{
		[Newtonsoft.Json.JsonProperty("duiType")]
		public string DuiType { get; set; }
		[Newtonsoft.Json.JsonProperty("duiValue")]
		public string DuiValue { get; set; }
		[Newtonsoft.Json.JsonProperty("friendlyName")]
		public string FriendlyName { get; set; }
		[Newtonsoft.Json.JsonProperty("notifications")]
		public List<UnicoFlowNotification> Notifications { get; set; }
	}

	public class UnicoFlowGetProcessAuthenticationInfo
	{
		[Newtonsoft.Json.JsonProperty("authenticationResult")]
		public string AuthenticationResult { get; set; }
		[Newtonsoft.Json.JsonProperty("scoreEngineResult")]
		public UnicoFlowScoreEngineResult ScoreEngineResult { get; set; }
		[Newtonsoft.Json.JsonProperty("authenticationId")]
		public string AuthenticationId { get; set; }
		[Newtonsoft.Json.JsonProperty("livenessResult")]
		public string LivenessResult { get; set; }
		/// <summary>
		/// Kept as a plain string, unlike scoreEngineResult, which has its own object.
		/// </summary>
		[Newtonsoft.Json.JsonProperty("bioTokenEngineResult")]
		public string bioTokenEngineResult { get; set; }
	}

	public class UnicoFlowScoreEngineResult
    {
		/// <summary>
		/// ScoreEnabled is a string, not a bool, so the text the service sends is kept as is; Score
		/// defaults to 0 when absent.
		/// </summary>
		[Newtonsoft.Json.JsonProperty("scoreEnabled")]
		public string ScoreEnabled { get; set; }
		[Newtonsoft.Json.JsonProperty("score")]
		public int Score { get; set; }
	}

	public class UnicoFlowService
    {
		[Newtonsoft.Json.JsonProperty("documents")]
		public List<UnicoFlowGetProcessDocument> documents { get; set; }
		/// <summary>
		/// Keys in this class are snake_case, unlike the camelCase keys on the process, so each
		/// property fills only through its JsonProperty mapping.
		/// </summary>
		[Newtonsoft.Json.JsonProperty("consent_granted")]
		public bool ConsentGranted { get; set; }
		[Newtonsoft.Json.JsonProperty("envelope_id")]
		public string envelope_id { get; set; }
		[Newtonsoft.Json.JsonProperty("document_ids")]
		public List<string> document_ids { get; set; }
    }

	public class UnicoFlowGetProcessDocument
    {
		[Newtonsoft.Json.JsonProperty("doc")]
		public UnicoFlowDocumentDetails Doc { get; set; }
		[Newtonsoft.Json.JsonProperty("typified")]
		public bool typified { get; set; }
		[Newtonsoft.Json.JsonProperty("cpf_match")]
		public bool cpf_match { get; set; }
		/// <summary>
		/// The only nullable flag in a document entry, so a null or absent face_match stays null
		/// and differs from false. The other bools read false when absent, and a JSON null on them
		/// makes Newtonsoft throw.
		/// </summary>
		[Newtonsoft.Json.JsonProperty("face_match")]
		public bool? face_match { get; set; }
		[Newtonsoft.Json.JsonProperty("doc_id")]
		public string doc_id { get; set; }
		[Newtonsoft.Json.JsonProperty("validate_doc")]
		public bool validate_doc { get; set; }
		[Newtonsoft.Json.JsonProperty("reused_doc")]
		public bool reused_doc { get; set; }
		[Newtonsoft.Json.JsonProperty("signed_url")]
		public string signed_url { get; set; }
    }

	public class UnicoFlowDocumentDetails
    {
		[Newtonsoft.Json.JsonProperty("version")]
		public int Version { get; set; }
		[Newtonsoft.Json.JsonProperty("code")]
		public string Code { get; set; }
		[Newtonsoft.Json.JsonProperty("data")]
		public UnicoFlowDocumentData Data { get; set; }
	}


	public class UnicoFlowDocumentData
    {
		/// <summary>
		/// The date fields are non-nullable DateTime, so a document lacking one leaves
		/// DateTime.MinValue, and a null value fails deserialization.
		/// </summary>
		[Newtonsoft.Json.JsonProperty("dataExpiracao")]
		public DateTime DataExpiracao { get; set; }
		[Newtonsoft.Json.JsonProperty("dataHabilitacao")]
		public DateTime DataHabilitacao { get; set; }
		[Newtonsoft.Json.JsonProperty("dataNascimento")]
		public DateTime DataNascimento { get; set; }
		[Newtonsoft.Json.JsonProperty("nomeCivil")]
		public string NomeCivil { get; set; }
		[Newtonsoft.Json.JsonProperty("rgNumero")]
		public string RgNumero { get; set; }
		[Newtonsoft.Json.JsonProperty("categoria")]
		public string Categoria { get; set; }
		[Newtonsoft.Json.JsonProperty("cpfNumero")]
		public string CpfNumero { get; set; }
		[Newtonsoft.Json.JsonProperty("dataEmissao")]
		public DateTime DataEmissao { get; set; }
		/// <summary>
		/// Filled from the ufEmissor key, so code must read LocalEmissao even though the JSON name
		/// differs.
		/// </summary>
		[Newtonsoft.Json.JsonProperty("ufEmissor")]
		public string LocalEmissao { get; set; }
		[Newtonsoft.Json.JsonProperty("numero")]
		public string Numero { get; set; }
		[Newtonsoft.Json.JsonProperty("renachNumero")]
		public string RenachNumero { get; set; }
	}

	#endregion

	/// <summary>
	/// File payloads arrive as strings; nothing here decodes or validates fileContents or checks
	/// contentType.
	/// </summary>
	[DataContract]
	public class UnicoFlowResponseGetSelfie
	{
		[DataMember]
		public string fileContents { get; set; }
		[DataMember]
		public string contentType { get; set; }
	}

	[DataContract]
	public class UnicoFlowResponseGetEvidenceSet
	{
		[DataMember]
		public string fileContents { get; set; }
		[DataMember]
		public string contentType { get; set; }
	}

	public class UnicoFlowResponseGetDocumentSigned
	{
		[DataMember]
		public string fileContents { get; set; }

	}

	public class UnicoFlowResponseGetEvidenceSign
	{
		[DataMember]
		public string fileContents { get; set; }
	}

	/// <summary>
	/// Data is another UnicoSignDocumentDetails, so the type can nest to any depth, though
	/// NomeDocumento reads at most one level down.
	/// </summary>
	public class UnicoSignDocumentDetails
	{
		[Newtonsoft.Json.JsonProperty("DocumentType")]
		public string DocumentType { get; set; }
		[Newtonsoft.Json.JsonProperty("UUID")]
		public string UUID { get; set; }
		[Newtonsoft.Json.JsonProperty("Data")]
		public UnicoSignDocumentDetails Data { get; set; }

		/// <summary>
		/// JsonIgnore keeps this computed value out of serialized JSON. If DocumentType is null,
		/// empty or whitespace, it returns Data's DocumentType without repeating that check, or
		/// null when Data is null; otherwise it returns DocumentType. For example, DocumentType "
		/// " with Data.DocumentType "B" gives "B", while DocumentType "A" gives "A" whatever Data
		/// holds.
		/// </summary>
		[Newtonsoft.Json.JsonIgnore]
		public string NomeDocumento
		{
			get
			{
				if (string.IsNullOrWhiteSpace(DocumentType))
					return Data?.DocumentType;
				return DocumentType;
			}
		}
	}

	[DataContract]
	public class UnicoFlowNotification
	{
	}

	[DataContract]
	public class UnicoResponseError
	{
	}
}
