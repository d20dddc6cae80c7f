CREATE TABLE orders (id serial PRIMARY KEY, customer integer NOT NULL REFERENCES customers (id));
