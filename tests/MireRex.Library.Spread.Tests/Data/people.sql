CREATE TABLE people (name TEXT, city TEXT);
INSERT INTO people VALUES ('Ann', 'Lisbon');
INSERT INTO people VALUES ('Bob', NULL);
CREATE TABLE cities (city TEXT, country TEXT);
INSERT INTO cities VALUES ('Lisbon', 'Portugal');
