-- Schema of the event server's tables (EThreadLib), for PostgreSQL 15: the columns the table
-- adapters of DataSet1, DataSet2 and DataSet3 read and write.
CREATE TABLE DIBATTIMENTO (
    ID_DIBATTIMENTO bigserial PRIMARY KEY,
    FK_AUTORE bigint NOT NULL,
    TITOLO_VIDEO text,
    TITOLO_AUDIO text,
    CARTELLA text,
    NOTE text,
    DATA timestamp,
    DATA_INSERIMENTO timestamp,
    ORA_INIZIO timestamp,
    ORA_FINE timestamp,
    ORA_INIZIO_EFFETTIVA timestamp,
    ORA_FINE_EFFETTIVA timestamp
);

CREATE TABLE EVENTI (
    ID_EVENTO bigint PRIMARY KEY,
    FK_SOCIETA bigint NOT NULL,
    NOME text NOT NULL,
    ORA_INIZIO timestamp NOT NULL,
    FK_RISORSEEVENTI bigint NOT NULL,
    FK_FONICO bigint,
    FK_DIBATTIMENTO bigint REFERENCES DIBATTIMENTO
);

CREATE TABLE AUDIO (
    ID_AUDIO bigserial PRIMARY KEY,
    FK_DIBATTIMENTO bigint NOT NULL REFERENCES DIBATTIMENTO,
    DATA text,
    ORA text,
    ORA_INIZIO timestamp
);

CREATE TABLE BRANO (
    ID_BRANO bigserial PRIMARY KEY,
    FK_AUDIO bigint NOT NULL REFERENCES AUDIO,
    XMLID text,
    XMLDATA text,
    XMLORA text,
    XMLTIPO text,
    XMLNUMERO integer,
    XMLPROCEDIMENTO text,
    XMLDESCRIZIONE text,
    DATA timestamp,
    DATA_FINE timestamp,
    ORA_INIZIO timestamp,
    NOTE text,
    OPERATORE text,
    CHIUSO boolean,
    VISIBILE boolean,
    XMLAULA text,
    XMLGIUDICE text
);

CREATE TABLE SUBBRANO (
    ID_SUBBRANO bigserial PRIMARY KEY,
    FK_BRANO bigint NOT NULL REFERENCES BRANO,
    XMLID text,
    XMLTIPO text,
    XMLDURATION text,
    XMLINIZIO text,
    XMLFINE text,
    NOMEFILE text,
    ORA_INIZIO timestamp,
    ORA_FINE timestamp,
    FK_OPERATORE bigint,
    FK_REVISORE bigint,
    PRIORITA integer,
    DATA_CONSEGNA timestamp,
    DATA_CHIUSURA timestamp,
    NOTE text,
    TESTO text,
    FK_SUBBRANO_PADRE bigint,
    PAGINE integer,
    STATO integer,
    PERCENTUALE integer
);

CREATE TABLE ASSEGNAZIONI (
    ID_ASSEGNAZIONE bigserial PRIMARY KEY,
    FK_UTENTE bigint NOT NULL,
    FK_SUBBRANO bigint NOT NULL REFERENCES SUBBRANO,
    DATA_ASSEGNAZIONE timestamp,
    DATA_INIZIO timestamp,
    DATA_MODIFICA timestamp,
    DATA_FINE timestamp
);
