-- Test rows: bav_contable is the CONTABLE database, bav_historial the HISTORIAL one.
INSERT INTO bav_contable.Empresas VALUES (1, 'Alpha SA', '30-11111111-1'), (2, 'Beta SA', '30-22222222-2');
INSERT INTO bav_contable.Agentes (Generadorid, Id_Rol, Nombre, Direccion, Ciudad, Cuit) VALUES
  (101, 2, 'Cliente Uno', 'Mitre 1', 'Rosario', '20-10100000-1'),
  (102, 2, 'Cliente Dos', 'Sarmiento 2', 'Cordoba', '20-10200000-2'),
  (501, 5, 'Proveedor Uno', 'Belgrano 5', 'Salta', '30-50100000-5');
INSERT INTO bav_contable.Cuentas VALUES (7, 1, '1.1', 'Activo corriente', 0), (8, 1, '1.1.01', 'Caja', 1),
  (9, 1, '1.1.02', 'Bancos', 1), (10, 2, '1.1.01', 'Caja Beta', 1);
INSERT INTO bav_contable.Carpetas VALUES (1, 1, 101, 'C-001', 0, 1), (2, 1, 102, 'C-002', 1, 0), (3, 2, 101, 'B-001', 0, 0);
INSERT INTO bav_contable.Movimientos (Id_Carpeta, Tipo, Importe) VALUES (1, 'A', 100), (1, 'C', 40.5), (1, 'R', 9.5),
  (1, 'F', 150), (1, 'F', 50), (2, 'C', 70), (3, 'F', 999);
INSERT INTO bav_historial.INFO_DESPACHOS (DESPACHO, DESTINACION, IDENTIFICADOR_PROPIO, CUIT_IMPO_EXPO, DIVISA_FOB, MONTO_FOB, FECHA_OFICIALIZACION) VALUES
  ('24001IC04000001A', 'IC04', 'O''BRIEN', '20-10100000-1', 'DOL', 1500.5, '2024-03-01'),
  ('24001IC04000002B', 'IC04', 'O''BRIEN', '20-10100000-1', 'DOL', 800, '2024-03-02'),
  ('24001EC01000003C', 'EC01', 'OBRIEN', '20-10200000-2', 'EUR', 99, '2024-03-03');
INSERT INTO bav_historial.Despacho_Liquidaciones VALUES
  ('24001IC04000001A', 1, '010', 'DERECHOS', 'PAGO', 120, NULL, NULL),
  ('24001IC04000001A', 2, '011', 'TASA EST', 'PAGO', 30, NULL, NULL),
  ('24001IC04000002B', 1, '010', 'DERECHOS', 'GARANTIA', 80, 'VALOR', '2024-05-01');
