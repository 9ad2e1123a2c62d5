-- 数据库结构: src/Sys 实体的表, 主从关系表 SysMasterDetailRelation, 字段默认值视图 v_table_info_sturc

create table t_sys_role (
    id uniqueidentifier not null primary key,
    name varchar(100),
    group_id uniqueidentifier,
    description varchar(500),
    add_user uniqueidentifier,
    add_time datetime
);

create table t_sys_user (
    id uniqueidentifier not null primary key,
    username varchar(100),
    employee_id uniqueidentifier,
    password varchar(100),
    effect_date datetime,
    expire_date datetime,
    status int,
    add_user uniqueidentifier,
    add_time datetime
);

create table t_base_dictionary (
    id uniqueidentifier not null primary key,
    name varchar(100),
    parent_id uniqueidentifier,
    data_type varchar(50),
    description varchar(500),
    add_user uniqueidentifier,
    add_time datetime
);

create table t_set_datagrid (
    id uniqueidentifier not null primary key,
    name varchar(100),
    header varchar(100),
    caption varchar(100),
    data_type varchar(50),
    column_type varchar(50),
    editor varchar(100),
    data_source varchar(1000),
    data_source_type varchar(50),
    data_formatter varchar(500),
    sort int,
    width int,
    is_key varchar(10),
    is_visiable varchar(10),
    is_fixed varchar(10),
    is_resize varchar(10),
    is_query varchar(10),
    is_define_query varchar(10),
    is_key_query varchar(10),
    is_between varchar(10),
    is_allow_edit varchar(10),
    is_output varchar(10),
    entity varchar(100),
    add_user uniqueidentifier,
    add_time datetime
);

create table t_set_entity (
    id uniqueidentifier not null primary key,
    name varchar(100),
    table_name varchar(100),
    list_page varchar(200),
    edit_page varchar(200),
    edit_page_width int,
    edit_page_height int,
    parameter varchar(1000),
    edit_self_script varchar(4000),
    list_self_script varchar(4000),
    role_script varchar(4000),
    key_field varchar(100),
    key_data_type varchar(50),
    bussiness_config varchar(1000),
    dept_field varchar(100),
    user_field varchar(100),
    query_html varchar(4000),
    group_code varchar(100),
    db_name varchar(100),
    conn_key varchar(500),
    db_type varchar(50),
    add_user uniqueidentifier,
    add_time datetime
);

create table t_sys_custom_define_form (
    id uniqueidentifier not null primary key,
    name varchar(100),
    code varchar(100),
    template_name varchar(100),
    master_table varchar(100),
    detail_json varchar(4000),
    web_form_content varchar(4000),
    mob_form_content varchar(4000),
    status int,
    version int,
    pacth int,
    add_user uniqueidentifier,
    add_time datetime
);

create table t_sys_function (
    id uniqueidentifier not null primary key,
    name varchar(100),
    code varchar(100),
    parent_id uniqueidentifier,
    entity_name varchar(100),
    page varchar(200),
    master_entity_name varchar(100),
    condition varchar(1000),
    querystring varchar(1000),
    url varchar(500),
    path varchar(500),
    type int,
    sort int,
    is_menu varchar(10),
    is_mode int,
    add_user uniqueidentifier,
    add_time datetime
);

create table t_sys_lib (
    id uniqueidentifier not null primary key,
    name varchar(100),
    assembly_name varchar(100),
    type varchar(10),
    add_user uniqueidentifier,
    add_time datetime
);

create table t_sys_sequence (
    id uniqueidentifier not null primary key,
    name varchar(100),
    code varchar(100),
    start_num int,
    step int,
    max_num int,
    cur_num int,
    num_function varchar(100),
    pre_position varchar(50),
    post_postion varchar(50),
    num_length int,
    description varchar(500),
    add_user uniqueidentifier,
    add_time datetime,
    type varchar(50),
    "current_date" datetime
);

create table SysMasterDetailRelation (
    ObjectName varchar(100) not null,
    FieldName varchar(100) not null,
    FKTableName varchar(100) not null,
    FKFieldName varchar(100) not null,
    primary key (ObjectName, FieldName)
);

create view v_table_info_sturc as
    select table_name as TableName, column_name as ColName, column_default as VDefault
    from information_schema.columns;

-- 本库的实体程序集
insert into t_sys_lib (id, name, assembly_name, type)
    values ('6f1c2a9e-3b4d-4e8a-9c71-2d5e8f0a4b13', 'JALDERO.DBModule', 'JALDERO.DBModule', 'e');
