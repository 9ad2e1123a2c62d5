-- SQL Server stand-in: not SQL Server. Gives PostgreSQL the SQL Server parts that the library's SQL reads:
-- schema dbo as the search path, the types uniqueidentifier and datetime, len() and object_name(),
-- and the catalog views sysobjects, syscolumns and sysforeignkeys over pg_catalog.
create schema dbo;
do $$ begin execute format('alter database %I set search_path = dbo', current_database()); end $$;
set search_path = dbo;

create domain uniqueidentifier as uuid;
create domain datetime as timestamp;

create function len(text) returns int language sql immutable as $$ select length(rtrim($1)) $$;
create function object_name(int) returns text language sql stable as $$ select relname::text from pg_class where oid = $1::oid $$;

-- 'U' a table of dbo, 'F' a foreign key, whose parent_obj is its table
create view sysobjects as
    select c.oid::int as id, c.relname::text as name, 0 as parent_obj, 'U'::text as xtype
    from pg_class c where c.relkind = 'r' and c.relnamespace = 'dbo'::regnamespace
    union all
    select k.oid::int, k.conname::text, k.conrelid::int, 'F' from pg_constraint k where k.contype = 'f';

create view syscolumns as
    select a.attrelid::int as id, a.attnum::int as colid, a.attname::text as name
    from pg_attribute a where a.attnum > 0 and not a.attisdropped;

create view sysforeignkeys as
    select k.oid::int as constid, k.conrelid::int as fkeyid, c.fkey::int as fkey, k.confrelid::int as rkeyid, c.rkey::int as rkey
    from pg_constraint k, unnest(k.conkey, k.confkey) as c(fkey, rkey) where k.contype = 'f';
