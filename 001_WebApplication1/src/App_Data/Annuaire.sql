-- Annuaire : titres et personnes (Id en texte, BinaryGUID=False).
CREATE TABLE Titres (Id SMALLINT PRIMARY KEY, Libelle TEXT NOT NULL);
CREATE TABLE Personnes (Id TEXT PRIMARY KEY, TitreId SMALLINT NOT NULL REFERENCES Titres,
  Nom TEXT NOT NULL, Prenom TEXT, Telephone TEXT);
INSERT INTO Titres VALUES (1, 'Monsieur'), (2, 'Madame'), (3, 'Docteur');
INSERT INTO Personnes VALUES
  ('0a1b2c3d-0000-4000-8000-000000000001', 1, 'Dupont', 'Jean', '01 23 45 67 01'),
  ('0a1b2c3d-0000-4000-8000-000000000002', 2, 'Dupont', 'Marie', '01 23 45 67 02'),
  ('0a1b2c3d-0000-4000-8000-000000000003', 1, 'Martin', 'Paul', '01 23 45 67 03'),
  ('0a1b2c3d-0000-4000-8000-000000000004', 2, 'Bernard', 'Julie', '01 23 45 67 04'),
  ('0a1b2c3d-0000-4000-8000-000000000005', 3, 'Durand', 'Luc', '01 23 45 67 05'),
  ('0a1b2c3d-0000-4000-8000-000000000006', 2, 'Petit', 'Anne', '01 23 45 67 06'),
  ('0a1b2c3d-0000-4000-8000-000000000007', 1, 'Leroy', 'Marc', '01 23 45 67 07'),
  ('0a1b2c3d-0000-4000-8000-000000000008', 3, 'Moreau', 'Claire', '01 23 45 67 08'),
  ('0a1b2c3d-0000-4000-8000-000000000009', 1, 'Simon', 'Louis', '01 23 45 67 09'),
  ('0a1b2c3d-0000-4000-8000-00000000000a', 2, 'Laurent', 'Sophie', '01 23 45 67 10'),
  ('0a1b2c3d-0000-4000-8000-00000000000b', 1, 'Michel', 'Pierre', '01 23 45 67 11'),
  ('0a1b2c3d-0000-4000-8000-00000000000c', 2, 'Martin', 'Emma', '01 23 45 67 12');
