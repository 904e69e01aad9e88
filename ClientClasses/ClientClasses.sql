-- Schema of the operator's panel (ClientClasses): operators, states, items to transcribe, login log.
-- States: 0 to assign, 1 assigned, 2 downloaded, 3 in transcription (below 4: to transcribe),
-- 4 transcribed, 5 in control, 6/7 outcomes of the control. DATA_SCARICATO and
-- DATA_SCARICATO_CONTROLLO mark an item downloaded by its transcriber and by its checker.
CREATE TABLE OPERATOREESTERO (
    ID_OPERATORE bigserial PRIMARY KEY,
    NOME text NOT NULL,
    PASSWORD text NOT NULL
);

CREATE TABLE STATO (
    ID_STATO integer PRIMARY KEY,
    DESCRIZIONE text NOT NULL
);

INSERT INTO STATO VALUES (0, 'Da assegnare'), (1, 'Assegnato'), (2, 'Scaricato'), (3, 'In trascrizione'),
    (4, 'Trascritto'), (5, 'In controllo'), (6, 'Controllato'), (7, 'Da rivedere');

CREATE TABLE ELEMENTIPERSCARICARE (
    ID_BROGLIACCIO bigserial PRIMARY KEY,
    PROGR integer NOT NULL DEFAULT 0,
    FK_STATO integer NOT NULL DEFAULT 1 REFERENCES STATO,
    FK_OPERATORE bigint REFERENCES OPERATOREESTERO,
    FK_OPERATORE_CONTROLLO bigint REFERENCES OPERATOREESTERO,
    DATA timestamp,
    VERSO boolean,
    CHIAMATO_ANTE text,
    UTENTE text,
    INTERLOCUTORE text,
    NUMERO text,
    IDENTIFICATIVO text,
    RIT text,
    RG_TRIB text,
    RG_NR text,
    DURATA_SEC integer,
    FK_TIPO_TELEFONATA bigint,
    NOTE text,
    PATH_FILE_AUDIO text,
    PATH_FILE_DOC text,
    PATH_FILE_ALLEGATO text,
    ALLEGATO_UTENZA text,
    RICHIESTA_TRASCRIZIONI_FILENAME text,
    DATA_SCARICATO timestamp,
    DATA_SCARICATO_CONTROLLO timestamp,
    DATA_TRASCRITTO timestamp,
    DATA_CONTROLLATO timestamp,
    ORA_TRASCRIZIONE_RIPRESA integer,
    ORA_SCADENZA_RIPRESA integer
);

CREATE TABLE LOG_LOGINOUT (
    ID bigserial PRIMARY KEY,
    DATA_LOGIN timestamp NOT NULL,
    DATA_LOGOUT timestamp,
    FK_UTENTE bigint NOT NULL
);

CREATE TABLE LOG_PAUSA (
    ID bigserial PRIMARY KEY,
    FK_LOG_LOGINOUT bigint NOT NULL REFERENCES LOG_LOGINOUT,
    ORA_INIZIO_INATTIVITA timestamp NOT NULL,
    ORA_FINE_INATTIVITA timestamp NOT NULL,
    DELTA_TIME bigint NOT NULL
);
