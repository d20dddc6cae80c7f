-- The program's own tables, made in a new database before the update scripts run.
-- texts: the texts of the user interface in each language (lid); db_version: the version the database is at.
CREATE TABLE texts (id integer NOT NULL, lid integer NOT NULL, text text NOT NULL, PRIMARY KEY (id, lid));
CREATE TABLE db_version (version varchar(20) NOT NULL);
