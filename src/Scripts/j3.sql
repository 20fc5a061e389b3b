update fennotra.conexao set codProdutoBD = codProdutoBD where 1 = 0
