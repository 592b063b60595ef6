-- Accounting (CONTABLE) and history (HISTORIAL) database: the tables and stored procedures that
-- the searches and Alpha.Contable.DAL call. MariaDB, behind the SQL Server stand-in; no rows.
-- Load it into each database: mariadb contable < db/schema.sql

CREATE TABLE Empresas (
  Id_Empresa INT PRIMARY KEY,
  Nombre VARCHAR(100),
  Cuit VARCHAR(13)
);

-- Id_Rol 2 = client, 5 = supplier.
CREATE TABLE Agentes (
  Generadorid DECIMAL(18,0) PRIMARY KEY,
  Id_Rol INT NOT NULL,
  Nombre VARCHAR(100),
  Direccion VARCHAR(100),
  Ciudad VARCHAR(50),
  Provincia VARCHAR(50),
  Telefonos VARCHAR(50),
  Otros_Datos VARCHAR(255),
  Cuit VARCHAR(13)
);

CREATE TABLE Cuentas (
  Generadorid INT PRIMARY KEY,
  Id_Empresa INT NOT NULL,
  CuentaNumero VARCHAR(20) NOT NULL,
  CuentaNombre VARCHAR(100),
  Imputable TINYINT NOT NULL DEFAULT 1
);

CREATE TABLE Carpetas (
  Id_Carpeta INT PRIMARY KEY,
  Id_Empresa INT NOT NULL,
  Id_Agente DECIMAL(18,0) NOT NULL,
  Carpeta VARCHAR(30) NOT NULL,
  FacturacionManual TINYINT NOT NULL DEFAULT 0,
  Valorizada TINYINT NOT NULL DEFAULT 0
);

-- Tipo: A = advance, C = purchase, R = expense report, F = invoice.
CREATE TABLE Movimientos (
  Id_Movimiento INT AUTO_INCREMENT PRIMARY KEY,
  Id_Carpeta INT NOT NULL,
  Tipo CHAR(1) NOT NULL,
  Importe DECIMAL(18,2) NOT NULL
);

CREATE TABLE INFO_DESPACHOS (
  DESPACHO VARCHAR(40) PRIMARY KEY,
  DESTINACION VARCHAR(10),
  IDENTIFICADOR_PROPIO VARCHAR(30),
  COMPRADOR_VENDEDOR VARCHAR(100),
  CUIT_IMPO_EXPO VARCHAR(13),
  DIVISA_FOB VARCHAR(3),
  MONTO_FOB DECIMAL(18,2),
  PESO_BRUTO_BULTOS DECIMAL(18,2),
  FECHA_OFICIALIZACION DATETIME,
  ESTADO_DESPACHO VARCHAR(30),
  RESPONSABLE VARCHAR(50),
  NOTAS VARCHAR(255),
  Identificador_Externo VARCHAR(30)
);

CREATE TABLE Despacho_Liquidaciones (
  IDN_DESPACHO VARCHAR(40) NOT NULL,
  NRO_LINEA INT NOT NULL,
  CODIGO_CONCEPTO VARCHAR(10),
  LTAXABR VARCHAR(50),
  TIPO_OBLIGACION VARCHAR(30),
  MONTO_CONCEPTO DECIMAL(18,2),
  MOTIVO_GARANTIA VARCHAR(50),
  FECHA_VENCIMIENTO_MOTIVO DATETIME,
  PRIMARY KEY (IDN_DESPACHO, NRO_LINEA)
);

CREATE PROCEDURE sp_AgentesBusquedaLoadAll(IN Id_Rol INT)
  SELECT a.Generadorid, a.Nombre, a.Direccion, a.Ciudad, a.Provincia, a.Telefonos, a.Otros_Datos
  FROM Agentes a WHERE a.Id_Rol = Id_Rol ORDER BY a.Nombre;

CREATE PROCEDURE sp_ClientesLoadAll()
  SELECT a.Generadorid AS generadorid, a.Nombre, a.Direccion
  FROM Agentes a WHERE a.Id_Rol = 2 ORDER BY a.Nombre;

CREATE PROCEDURE sp_Consulta_Operaciones_Sel()
  SELECT d.DESPACHO, d.DESTINACION, d.IDENTIFICADOR_PROPIO, d.COMPRADOR_VENDEDOR, d.CUIT_IMPO_EXPO,
         d.DIVISA_FOB, d.MONTO_FOB, d.PESO_BRUTO_BULTOS, d.FECHA_OFICIALIZACION, d.ESTADO_DESPACHO,
         d.RESPONSABLE, d.NOTAS, d.Identificador_Externo
  FROM INFO_DESPACHOS d ORDER BY d.FECHA_OFICIALIZACION DESC;

CREATE PROCEDURE sp_Despacho_LiquidacionesLoadAll(IN IDN_DESPACHO VARCHAR(40))
  SELECT l.NRO_LINEA, l.CODIGO_CONCEPTO, l.LTAXABR, l.TIPO_OBLIGACION, l.MONTO_CONCEPTO, l.IDN_DESPACHO,
         l.MOTIVO_GARANTIA, l.FECHA_VENCIMIENTO_MOTIVO
  FROM Despacho_Liquidaciones l WHERE l.IDN_DESPACHO = IDN_DESPACHO ORDER BY l.NRO_LINEA;

-- Non-imputable accounts only when IncluirNoImputables is 1.
CREATE PROCEDURE sp_Cuentas_Buscador_Arbol_Sel(IN Esta_Empresa INT, IN IncluirNoImputables INT)
  SELECT c.CuentaNumero, c.CuentaNombre, c.Generadorid
  FROM Cuentas c
  WHERE c.Id_Empresa = Esta_Empresa AND (c.Imputable = 1 OR IncluirNoImputables = 1)
  ORDER BY c.CuentaNumero;

-- Totals per folder of the company; Id_Agente 0 = every agent, ValorizadosUnicamente NULL = every
-- folder. Estado is the index of the folder image: 1 once the folder has invoices, else 0.
CREATE PROCEDURE sp_Movimientos_Estado_Carpeta(IN Id_Empresa INT, IN Id_Agente DECIMAL(18,0), IN ValorizadosUnicamente INT)
  SELECT c.Id_Carpeta, c.Carpeta, a.Nombre, a.Cuit, c.Id_Agente,
         COALESCE(SUM(CASE m.Tipo WHEN 'A' THEN m.Importe END), 0) AS t_Anticipos,
         COALESCE(SUM(CASE m.Tipo WHEN 'C' THEN m.Importe END), 0) AS t_Compras,
         COALESCE(SUM(CASE m.Tipo WHEN 'R' THEN m.Importe END), 0) AS t_Rendiciones,
         COALESCE(SUM(CASE m.Tipo WHEN 'F' THEN m.Importe END), 0) AS t_Facturas,
         c.FacturacionManual, e.Cuit AS CuitEmpresa,
         CASE WHEN SUM(m.Tipo = 'F') > 0 THEN 1 ELSE 0 END AS Estado
  FROM Carpetas c
  JOIN Empresas e ON e.Id_Empresa = c.Id_Empresa
  LEFT JOIN Agentes a ON a.Generadorid = c.Id_Agente
  LEFT JOIN Movimientos m ON m.Id_Carpeta = c.Id_Carpeta
  WHERE c.Id_Empresa = Id_Empresa AND (Id_Agente = 0 OR c.Id_Agente = Id_Agente)
    AND (ValorizadosUnicamente IS NULL OR c.Valorizada = ValorizadosUnicamente)
  GROUP BY c.Id_Carpeta, c.Carpeta, a.Nombre, a.Cuit, c.Id_Agente, c.FacturacionManual, e.Cuit
  ORDER BY c.Carpeta;
