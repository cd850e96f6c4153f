-- Extrait de la base Northwind pour SQLite : catégories, produits, transporteurs.
CREATE TABLE Categories (CategoryID INTEGER PRIMARY KEY, CategoryName TEXT NOT NULL, Description TEXT);
CREATE TABLE Products (ProductID INTEGER PRIMARY KEY AUTOINCREMENT, ProductName TEXT NOT NULL,
  CategoryID INTEGER REFERENCES Categories, UnitPrice NUMERIC, UnitsInStock SMALLINT);
CREATE TABLE Shippers (ShipperID INTEGER PRIMARY KEY AUTOINCREMENT, CompanyName TEXT NOT NULL, Phone TEXT);
INSERT INTO Categories VALUES (1, 'Beverages', 'Soft drinks, coffees, teas, beers, and ales'),
  (2, 'Condiments', 'Sweet and savory sauces, relishes, spreads, and seasonings'),
  (3, 'Confections', 'Desserts, candies, and sweet breads');
INSERT INTO Products (ProductName, CategoryID, UnitPrice, UnitsInStock) VALUES ('Chai', 1, 18, 39),
  ('Chang', 1, 19, 17), ('Aniseed Syrup', 2, 10, 13), ('Chef Anton''s Cajun Seasoning', 2, 22, 53),
  ('Grandma''s Boysenberry Spread', 2, 25, 120), ('Pavlova', 3, 17.45, 29), ('Teatime Chocolate Biscuits', 3, 9.2, 25),
  ('Sir Rodney''s Marmalade', 3, 81, 40), ('Guaraná Fantástica', 1, 4.5, 20), ('Côte de Blaye', 1, 263.5, 17),
  ('Chartreuse verte', 1, 1234.01, 69);
INSERT INTO Shippers (CompanyName, Phone) VALUES ('Speedy Express', '(503) 555-9831'),
  ('United Package', '(503) 555-3199'), ('Federal Shipping', '(503) 555-9931');
