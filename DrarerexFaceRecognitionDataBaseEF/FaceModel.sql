-- PostgreSQL schema of the face recognition data layer (FaceModel); apply once to an empty database.

CREATE TABLE cams (
    id uuid NOT NULL,
    name text NOT NULL,
    ext_id text NOT NULL,
    deleted timestamp,
    PRIMARY KEY (id)
);

CREATE TABLE categories (
    id uuid NOT NULL,
    name text,
    deleted timestamp,
    PRIMARY KEY (id)
);

CREATE TABLE facecaptures (
    id uuid NOT NULL,
    parent_id uuid NOT NULL,
    name text NOT NULL,
    ext_id text NOT NULL,
    deleted timestamp,
    PRIMARY KEY (id)
);

CREATE TABLE grouplist (
    id uuid NOT NULL,
    name text NOT NULL,
    info text,
    deleted timestamp,
    PRIMARY KEY (id)
);

CREATE TABLE protocolfirs (
    id uuid NOT NULL,
    parent_id uuid NOT NULL,
    data bytea NOT NULL,
    tags text,
    vendor text NOT NULL,
    version text NOT NULL,
    confidence float8 NOT NULL,
    PRIMARY KEY (id)
);

CREATE TABLE protocolphotos (
    id uuid NOT NULL,
    parent_id uuid NOT NULL,
    data bytea NOT NULL,
    PRIMARY KEY (id)
);

CREATE TABLE protocols (
    id uuid NOT NULL,
    server_id uuid NOT NULL,
    timestamp timestamp NOT NULL,
    deleted timestamp,
    facecapture_id uuid,
    PRIMARY KEY (id)
);

CREATE TABLE protocolsuserslink (
    submitted_id uuid NOT NULL,
    comparison_id uuid NOT NULL,
    similarity float8 NOT NULL,
    PRIMARY KEY (submitted_id, comparison_id)
);

CREATE TABLE requestbookmark (
    id uuid NOT NULL,
    comments text NOT NULL,
    PRIMARY KEY (id)
);

CREATE TABLE requestbookmarktags (
    id uuid NOT NULL,
    parent_id uuid NOT NULL,
    tag text NOT NULL,
    PRIMARY KEY (id)
);

CREATE TABLE requestfirs (
    id uuid NOT NULL,
    parent_id uuid NOT NULL,
    data bytea NOT NULL,
    tags text,
    vendor text NOT NULL,
    version text NOT NULL,
    confidence float8 NOT NULL,
    PRIMARY KEY (id)
);

CREATE TABLE requestphotos (
    id uuid NOT NULL,
    parent_id uuid NOT NULL,
    data bytea NOT NULL,
    PRIMARY KEY (id)
);

CREATE TABLE requests (
    id uuid NOT NULL,
    server_id uuid NOT NULL,
    timestamp timestamp NOT NULL,
    deleted timestamp,
    PRIMARY KEY (id)
);

CREATE TABLE requestsprotocolslink (
    submitted_id uuid NOT NULL,
    comparison_id uuid NOT NULL,
    similarity float8 NOT NULL,
    PRIMARY KEY (submitted_id, comparison_id)
);

CREATE TABLE requeststate (
    id uuid NOT NULL,
    state int4 NOT NULL,
    duration interval NOT NULL,
    checked_faces int4 NOT NULL,
    total_faces int4 NOT NULL,
    last_checked_protocol_time timestamp,
    author text,
    tag text NOT NULL,
    total_faces_removed int4 NOT NULL,
    PRIMARY KEY (id)
);

CREATE TABLE servers (
    id uuid NOT NULL,
    name text NOT NULL,
    vendor text NOT NULL,
    version text NOT NULL,
    info text,
    deleted timestamp,
    modify timestamp,
    PRIMARY KEY (id)
);

CREATE TABLE userfirs (
    id uuid NOT NULL,
    parent_id uuid NOT NULL,
    data bytea NOT NULL,
    tags text,
    vendor text NOT NULL,
    version text NOT NULL,
    confidence float8 NOT NULL,
    PRIMARY KEY (id)
);

CREATE TABLE userinfo (
    id uuid NOT NULL,
    name text,
    surname text,
    patronymic text,
    info text,
    PRIMARY KEY (id)
);

CREATE TABLE userphotos (
    id uuid NOT NULL,
    parent_id uuid NOT NULL,
    data bytea NOT NULL,
    PRIMARY KEY (id)
);

CREATE TABLE users (
    id uuid NOT NULL,
    server_id uuid NOT NULL,
    timestamp timestamp NOT NULL,
    deleted timestamp,
    group_id uuid,
    PRIMARY KEY (id)
);

CREATE TABLE protocols_categories (
    protocol_id uuid NOT NULL,
    category_id uuid NOT NULL,
    PRIMARY KEY (protocol_id, category_id)
);

CREATE TABLE servers_facecaptures (
    server_id uuid NOT NULL,
    facecapture_id uuid NOT NULL,
    PRIMARY KEY (server_id, facecapture_id)
);

-- FrsPlugin's keys in a server's FRS store and the host records they stand for.
CREATE TABLE frslink (
    server_id uuid NOT NULL,
    external_id int8 NOT NULL,
    internal_id uuid,
    timestamp timestamp NOT NULL,
    PRIMARY KEY (server_id, external_id)
);

ALTER TABLE facecaptures ADD FOREIGN KEY (parent_id) REFERENCES cams (id) ON DELETE CASCADE;
ALTER TABLE protocols ADD FOREIGN KEY (server_id) REFERENCES servers (id) ON DELETE CASCADE;
ALTER TABLE requests ADD FOREIGN KEY (server_id) REFERENCES servers (id) ON DELETE CASCADE;
ALTER TABLE users ADD FOREIGN KEY (server_id) REFERENCES servers (id) ON DELETE CASCADE;
ALTER TABLE protocolfirs ADD FOREIGN KEY (parent_id) REFERENCES protocols (id) ON DELETE CASCADE;
ALTER TABLE protocolphotos ADD FOREIGN KEY (parent_id) REFERENCES protocols (id) ON DELETE CASCADE;
ALTER TABLE protocolsuserslink ADD FOREIGN KEY (submitted_id) REFERENCES protocols (id) ON DELETE CASCADE;
ALTER TABLE protocolsuserslink ADD FOREIGN KEY (comparison_id) REFERENCES users (id) ON DELETE CASCADE;
ALTER TABLE requestsprotocolslink ADD FOREIGN KEY (submitted_id) REFERENCES requests (id) ON DELETE CASCADE;
ALTER TABLE requestsprotocolslink ADD FOREIGN KEY (comparison_id) REFERENCES protocols (id) ON DELETE CASCADE;
ALTER TABLE requestfirs ADD FOREIGN KEY (parent_id) REFERENCES requests (id) ON DELETE CASCADE;
ALTER TABLE requestphotos ADD FOREIGN KEY (parent_id) REFERENCES requests (id) ON DELETE CASCADE;
ALTER TABLE userfirs ADD FOREIGN KEY (parent_id) REFERENCES users (id) ON DELETE CASCADE;
ALTER TABLE userphotos ADD FOREIGN KEY (parent_id) REFERENCES users (id) ON DELETE CASCADE;
ALTER TABLE requestbookmarktags ADD FOREIGN KEY (parent_id) REFERENCES requestbookmark (id) ON DELETE CASCADE;
ALTER TABLE requeststate ADD FOREIGN KEY (id) REFERENCES requests (id) ON DELETE CASCADE;
ALTER TABLE requestbookmark ADD FOREIGN KEY (id) REFERENCES requests (id) ON DELETE CASCADE;
ALTER TABLE userinfo ADD FOREIGN KEY (id) REFERENCES users (id) ON DELETE CASCADE;
ALTER TABLE protocols ADD FOREIGN KEY (facecapture_id) REFERENCES facecaptures (id) ON DELETE SET NULL;
ALTER TABLE users ADD FOREIGN KEY (group_id) REFERENCES grouplist (id) ON DELETE SET NULL;
ALTER TABLE protocols_categories ADD FOREIGN KEY (protocol_id) REFERENCES protocols (id) ON DELETE CASCADE;
ALTER TABLE protocols_categories ADD FOREIGN KEY (category_id) REFERENCES categories (id) ON DELETE CASCADE;
ALTER TABLE servers_facecaptures ADD FOREIGN KEY (server_id) REFERENCES servers (id) ON DELETE CASCADE;
ALTER TABLE servers_facecaptures ADD FOREIGN KEY (facecapture_id) REFERENCES facecaptures (id) ON DELETE CASCADE;
