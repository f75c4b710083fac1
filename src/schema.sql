-- The tables the generation reads and writes, and the parameters it needs.
-- Written so that both SQL Server and SQLite take it.
CREATE TABLE [Empresa] (
  [EmpresaId] BIGINT NOT NULL PRIMARY KEY,
  [EmpresaRUT] BIGINT NULL,
  [EmpresaCertArchivo] VARCHAR(400) NULL,
  [EmpresaCertClave] VARCHAR(100) NULL
);

CREATE TABLE [Parametros] (
  [ParametroNombre] VARCHAR(40) NOT NULL PRIMARY KEY,
  [ParametroValor] VARCHAR(400) NULL
);

CREATE TABLE [SobreEE] (
  [EmpresaId] BIGINT NOT NULL,
  [SobreEEId] BIGINT NOT NULL,
  [SobreEEExterno] SMALLINT NOT NULL,
  [SobreEERUTReceptor] BIGINT NULL,
  [SobreEEEstado] CHAR(20) NULL,
  [SobreEEACKCFERecGen] SMALLINT NULL,
  [SobreEERUTEmisor] BIGINT NULL,
  [SobreEEIdReceptor] BIGINT NULL,
  [SobreeEENomArch] CHAR(200) NULL,
  [SobreEEFechaHora] DATETIME NULL,
  [SobreEEIdEmisor] BIGINT NULL,
  [SobreEECantCFE] SMALLINT NULL,
  [SobreEEEnvioError] VARCHAR(1024) NULL,
  [SobreEEACKCFE] IMAGE NULL,
  PRIMARY KEY ([EmpresaId], [SobreEEId])
);

CREATE TABLE [FACabezal] (
  [EmpresaId] BIGINT NOT NULL,
  [FEFechaAlta] DATETIME NOT NULL,
  [FECabId] BIGINT NOT NULL,
  [SobreEEId] BIGINT NULL,
  [FERespuestaConfirmada] BIT NULL,
  [FEEstadoEntreEmpresas] CHAR(2) NULL,
  [FEIDDocTipoCFE] SMALLINT NULL,
  [FEIDDocSerie] CHAR(3) NULL,
  [FEIDDocNro] INT NULL,
  [FEIDDocFchEmis] DATETIME NULL,
  [FECabTmstFirma] DATETIME NULL,
  PRIMARY KEY ([EmpresaId], [FEFechaAlta], [FECabId])
);

CREATE TABLE [FERechazoEE] (
  [EmpresaId] BIGINT NOT NULL,
  [FEFechaAlta] DATETIME NOT NULL,
  [FECabId] BIGINT NOT NULL,
  [FERechazoEEMotivo] CHAR(50) NOT NULL,
  [FERechazoEEGlosa] CHAR(100) NULL,
  PRIMARY KEY ([EmpresaId], [FEFechaAlta], [FECabId], [FERechazoEEMotivo])
);

-- DIRECTORIOESQUEMAS is relative to the working directory and ends with a separator.
-- FECHA_ACK_CFE 1 stamps today's date on each answer; any other value, the invoice's own.
INSERT INTO [Parametros] ([ParametroNombre], [ParametroValor]) VALUES ('DIRECTORIOESQUEMAS', 'src/esquemas/');
INSERT INTO [Parametros] ([ParametroNombre], [ParametroValor]) VALUES ('NAMESPACECFE', 'http://cfe.dgi.gub.uy');
INSERT INTO [Parametros] ([ParametroNombre], [ParametroValor]) VALUES ('XSDACKCFEEE', 'ACKCFE.xsd');
INSERT INTO [Parametros] ([ParametroNombre], [ParametroValor]) VALUES ('FECHA_ACK_CFE', '0');
