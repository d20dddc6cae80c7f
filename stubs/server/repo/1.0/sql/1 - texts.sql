-- Polish texts of the updater (language 2)
INSERT INTO texts (id, lid, text) VALUES
    (8598, 2, 'Pobieranie aktualizacji'),
    (8599, 2, 'Aktualizacja plików'),
    (8600, 2, 'Aktualizacja bazy danych');
