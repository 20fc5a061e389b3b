insert into fennotra.tipoconstante (codTipoConstante, txtTipoConstante) values (1, 'Produto BD');

insert into fennotra.tipoconstante (codTipoConstante, txtTipoConstante) values (2, 'Idioma')
