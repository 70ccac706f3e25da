-- Schema of the back-office database (PostgreSQL): one table per entity, columns named after
-- the entity's properties, one sequence per table whose ids the repositories generate.

CREATE SEQUENCE seq_pessoas;
CREATE TABLE pessoas (
    idpessoa        bigint PRIMARY KEY,
    nomersocial     varchar(150) NOT NULL,
    natureza        integer NOT NULL,
    cpfcnpj         varchar(18),
    nomefantasia    varchar(150)
);

CREATE SEQUENCE seq_agentetipos;
CREATE TABLE agentetipos (
    agentetipo_id   bigint PRIMARY KEY,
    nome            varchar(100) NOT NULL,
    situacao        integer NOT NULL DEFAULT 1
);

CREATE SEQUENCE seq_agentes;
CREATE TABLE agentes (
    agente_id       bigint PRIMARY KEY,
    agentetipo_id   bigint NOT NULL REFERENCES agentetipos,
    idpessoa        bigint NOT NULL REFERENCES pessoas,
    nomefantasia    varchar(150),
    cpfcnpj         varchar(18),
    email           varchar(150),
    celular         varchar(20),
    observacao      text,
    situacao        integer NOT NULL DEFAULT 1
);

CREATE TABLE agentesconfigs (
    agente_id       bigint PRIMARY KEY REFERENCES agentes,
    perccomissao    numeric(15,4) NOT NULL DEFAULT 0,
    bolvalmin       numeric(15,2) NOT NULL DEFAULT 0,
    bolvalmax       numeric(15,2) NOT NULL DEFAULT 0,
    bolalerta       integer NOT NULL DEFAULT 0,
    bolbloq         integer NOT NULL DEFAULT 0,
    bolvenctodia    integer NOT NULL DEFAULT 0,
    bolvalortx      numeric(15,2) NOT NULL DEFAULT 0,
    creditovallimite numeric(15,2) NOT NULL DEFAULT 0
);

CREATE SEQUENCE seq_agenteusuarios;
CREATE TABLE agenteusuarios (
    usuario_id      bigint PRIMARY KEY,
    nome            varchar(150) NOT NULL,
    cpfcnpj         varchar(18),
    email           varchar(150),
    celular         varchar(20),
    senha           varchar(200),
    token           varchar(200),
    ativo           integer NOT NULL DEFAULT 1,
    agente_id       bigint NOT NULL REFERENCES agentes
);

CREATE SEQUENCE seq_dispositivos;
CREATE TABLE dispositivos (
    dispositivo_id  bigint PRIMARY KEY,
    descricao       varchar(150) NOT NULL,
    idpais          integer NOT NULL DEFAULT 0,
    uf              varchar(2),
    idmunicipio     integer NOT NULL DEFAULT 0,
    municipio       varchar(100),
    logradouro      varchar(150),
    numero          varchar(20),
    bairro          varchar(100),
    complemento     varchar(100),
    cep             varchar(9),
    lat             numeric(12,8) NOT NULL DEFAULT 0,
    lng             numeric(12,8) NOT NULL DEFAULT 0,
    serial          varchar(50) UNIQUE,
    idparceiro_bil  integer NOT NULL DEFAULT 0,
    idusuario_bil   integer NOT NULL DEFAULT 0,
    recdin          integer NOT NULL DEFAULT 0,
    recdeb          integer NOT NULL DEFAULT 0,
    reccred         integer NOT NULL DEFAULT 0,
    valminsangria   numeric(15,2) NOT NULL DEFAULT 0,
    situacao        integer NOT NULL DEFAULT 1,
    valmaxsangria   numeric(15,2) NOT NULL DEFAULT 0,
    recdincel       integer NOT NULL DEFAULT 0,
    recdebcel       integer NOT NULL DEFAULT 0,
    reccredcel      integer NOT NULL DEFAULT 0,
    tipodisp        integer NOT NULL DEFAULT 0,
    integradortef   integer NOT NULL DEFAULT 0,
    telasempreligada integer NOT NULL DEFAULT 0,
    imprecibocliente integer NOT NULL DEFAULT 0,
    usuarioautonomo_id bigint REFERENCES agenteusuarios,
    recpix          integer NOT NULL DEFAULT 0,
    tempo_sessao    integer NOT NULL DEFAULT 0,
    tamanhobobina   integer NOT NULL DEFAULT 0,
    contadorbobina  integer NOT NULL DEFAULT 0,
    suportecelular  varchar(20),
    suporteemail    varchar(150),
    tokenbobina     varchar(100),
    percentualalertabobina integer NOT NULL DEFAULT 0,
    senhatrocabobina varchar(50),
    alertabobinaaviso varchar(200),
    alertabobinafim varchar(200)
);

-- Back-office users, the log of their changes, and the access items granted per company.
CREATE SEQUENCE seq_usuarios;
CREATE TABLE usuarios (
    idusuario       integer PRIMARY KEY,
    login           varchar(50) NOT NULL UNIQUE,
    nomecompleto    varchar(150),
    senha           varchar(200),
    situacao        integer NOT NULL DEFAULT 1,
    altsenhaprxlogin integer NOT NULL DEFAULT 0,
    tipoacesso      integer NOT NULL DEFAULT 0,
    cpf             varchar(14),
    email           varchar(150)
);

CREATE SEQUENCE seq_usuarioslog;
CREATE TABLE usuarioslog (
    usuariolog_id   bigint PRIMARY KEY,
    idusuario       integer NOT NULL REFERENCES usuarios,
    idempresalogada numeric NOT NULL,
    idusuariologado numeric NOT NULL,
    userhostname    varchar(150),
    url             varchar(500),
    datahora        timestamp NOT NULL
);

CREATE TABLE itensacesso (
    sigla           varchar(30) PRIMARY KEY,
    siglamodulo     varchar(30) NOT NULL,
    descricao       varchar(150) NOT NULL
);

CREATE TABLE usuariosdireitos (
    idempresa       integer NOT NULL,
    idusuario       integer NOT NULL REFERENCES usuarios,
    sigla           varchar(30) NOT NULL REFERENCES itensacesso,
    PRIMARY KEY (idempresa, idusuario, sigla)
);

-- Cash registers of agents' users on devices, and the boletos of their closings.
CREATE SEQUENCE seq_caixas;
CREATE TABLE caixas (
    caixa_id        bigint PRIMARY KEY,
    agente_id       bigint NOT NULL REFERENCES agentes,
    usuario_id      bigint NOT NULL REFERENCES agenteusuarios,
    dispositivo_id  bigint NOT NULL REFERENCES dispositivos,
    dataabertura    timestamp NOT NULL,
    datafch         timestamp,
    fchaut          integer NOT NULL DEFAULT 0,
    caixa_fcht_id   bigint,
    valdin          numeric(15,2) NOT NULL DEFAULT 0,
    valdeb          numeric(15,2) NOT NULL DEFAULT 0,
    valcred         numeric(15,2) NOT NULL DEFAULT 0,
    valtotal        numeric(15,2) NOT NULL DEFAULT 0,
    valcomissao     numeric(15,2) NOT NULL DEFAULT 0,
    identificador   numeric,
    situacao        integer NOT NULL DEFAULT 0
);

CREATE SEQUENCE seq_caixastitulos;
CREATE TABLE caixastitulos (
    caixa_fcht_tit_id bigint PRIMARY KEY,
    caixa_fcht_id   bigint,
    agente_id       bigint NOT NULL REFERENCES agentes,
    datageracao     timestamp NOT NULL,
    dataemissao     timestamp NOT NULL,
    datavencimento  timestamp NOT NULL,
    valortx         numeric(15,2) NOT NULL DEFAULT 0,
    valor           numeric(15,2) NOT NULL DEFAULT 0,
    linha_digitavel varchar(60),
    codigo_barra_numerico varchar(60),
    caminho_boleto  varchar(300),
    datapagamento   timestamp,
    databaixa       timestamp,
    identificador_geracao numeric,
    identificador_pagamento numeric,
    valorpago       numeric(15,2) NOT NULL DEFAULT 0
);

-- Agents' account movements.
CREATE TABLE movtipos (
    movtipo_id      bigint PRIMARY KEY,
    nome            varchar(100) NOT NULL
);

CREATE SEQUENCE seq_movimentos;
CREATE TABLE movimentos (
    mov_id          bigint PRIMARY KEY,
    movtipo_id      bigint NOT NULL REFERENCES movtipos,
    agente_id       bigint NOT NULL REFERENCES agentes,
    datamov         timestamp NOT NULL,
    datalanc        timestamp NOT NULL,
    dc              char(1) NOT NULL,
    valor           numeric(15,2) NOT NULL,
    identificador   numeric NOT NULL DEFAULT 0,
    historico       varchar(300),
    caixa_fcht_id   bigint,
    caixa_fcht_tit_id bigint,
    consolidado     integer NOT NULL DEFAULT 0,
    dispositivo_id  bigint
);

-- Transactions, their transport-card line, their TEF / Pix detail and refunds.
CREATE SEQUENCE seq_transacoes;
CREATE TABLE transacoes (
    transacao_id    bigint PRIMARY KEY,
    data            timestamp NOT NULL,
    canal           integer NOT NULL,
    dispositivo_id  bigint NOT NULL REFERENCES dispositivos,
    agente_id       bigint REFERENCES agentes,
    usuario_id      bigint REFERENCES agenteusuarios,
    caixa_id        bigint REFERENCES caixas,
    valdin          numeric(15,2) NOT NULL DEFAULT 0,
    valdeb          numeric(15,2) NOT NULL DEFAULT 0,
    valcred         numeric(15,2) NOT NULL DEFAULT 0,
    valpix          numeric(15,2) NOT NULL DEFAULT 0,
    valboleto       numeric(15,2) NOT NULL DEFAULT 0,
    valtransacao    numeric(15,2) NOT NULL DEFAULT 0,
    meiopagamento   integer NOT NULL,
    tipo            integer NOT NULL,
    situacao        integer NOT NULL DEFAULT 0,
    motivocancelamento varchar(500),
    parceiro_id     numeric NOT NULL DEFAULT 0,
    atmcaixa_id     numeric NOT NULL DEFAULT 0,
    reembolsado     integer NOT NULL DEFAULT 0,
    reembolso       integer NOT NULL DEFAULT 0,
    nsu             varchar(50),
    conciliado_adiq smallint NOT NULL DEFAULT 0,
    id_transacao_adiq varchar(100),
    valortaxa_adiq  numeric(15,2) NOT NULL DEFAULT 0
);

CREATE SEQUENCE seq_transacoesct;
CREATE TABLE transacoesct (
    transacao_ct_id bigint PRIMARY KEY,
    transacao_id    bigint NOT NULL REFERENCES transacoes,
    numeroct        varchar(50) NOT NULL,
    valct           numeric(15,2) NOT NULL
);

CREATE SEQUENCE seq_transacoestef;
CREATE TABLE transacoestef (
    transacao_tef_id bigint PRIMARY KEY,
    transacao_id    bigint NOT NULL REFERENCES transacoes,
    autorizacao     varchar(50),
    dataautorizacao timestamp,
    idtransacao     varchar(100),
    instituicao     varchar(100),
    modpagamento    varchar(50),
    nsuhost         varchar(50),
    nsusitef        varchar(50),
    nomeportador    varchar(150),
    numerocartao    varchar(30)
);

CREATE SEQUENCE seq_transacoespix;
CREATE TABLE transacoespix (
    atmtransacao_pix_id bigint PRIMARY KEY,
    atmtransacao_id bigint NOT NULL REFERENCES transacoes,
    numero_serial   varchar(50),
    integracao_id   varchar(100),
    tx_id           varchar(100),
    valor           numeric(15,2) NOT NULL DEFAULT 0,
    situacao        integer NOT NULL DEFAULT 0
);

CREATE SEQUENCE seq_transacoesreembolso;
CREATE TABLE transacoesreembolso (
    transacao_reembolso_id bigint PRIMARY KEY,
    transacao_id    bigint NOT NULL REFERENCES transacoes,
    transacao_reembolsada_id bigint NOT NULL REFERENCES transacoes,
    usuario_id      numeric NOT NULL,
    datahora        timestamp NOT NULL
);

-- Pix and card records of recharges made in the app, keyed by the recharge id.
CREATE SEQUENCE seq_transacoesapppix;
CREATE TABLE transacoesapppix (
    recarga_pix_id  bigint PRIMARY KEY,
    recarga_id      bigint NOT NULL,
    numero_serial   varchar(50),
    integracao_id   varchar(100),
    tx_id           varchar(100),
    valor           numeric(15,2) NOT NULL DEFAULT 0,
    situacao        integer NOT NULL DEFAULT 0,
    id_transacao_adiq varchar(100),
    valortaxa_adiq  numeric(15,2)
);

CREATE TABLE transacoesapptef (
    transacao_id    bigint PRIMARY KEY,
    autorizacao     varchar(50),
    dataautorizacao timestamp,
    idtransacao     varchar(100),
    instituicao     varchar(100),
    modpagamento    varchar(50),
    nsuhost         varchar(50),
    nsusitef        varchar(50),
    nomeportador    varchar(150),
    numerocartao    varchar(30),
    id_transacao_adiq varchar(100),
    valortaxa_adiq  numeric(15,2)
);

-- The acquirer's payments as stored by reconciliation.
CREATE SEQUENCE seq_adiqtransacao;
CREATE TABLE adiqtransacao (
    adiqtransacao_id bigint PRIMARY KEY,
    idtransacao     varchar(100) NOT NULL,
    meiopagamento   varchar(50),
    datahora        timestamp NOT NULL,
    bandeira        varchar(50),
    nsu             varchar(50),
    cartao          varchar(30),
    nomepagador     varchar(150),
    valbruto        numeric(15,2) NOT NULL DEFAULT 0,
    valliquido      numeric(15,2) NOT NULL DEFAULT 0,
    valtaxa         numeric(15,2) NOT NULL DEFAULT 0,
    datahorareg     timestamp NOT NULL,
    conciliado      integer NOT NULL DEFAULT 0,
    atmtransacao_id bigint,
    recarga_id      bigint
);
