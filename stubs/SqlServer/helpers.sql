-- Stand-in for SQL Server: PostgreSQL helpers that let translated T-SQL run. Load into the database BEFORE the schema:
--   psql -v ON_ERROR_STOP=1 -d erp -f stubs/SqlServer/helpers.sql      (safe to run again)

-- bit columns compared with 0/1 (a.[deleted]=0, [local]=1)
create or replace function public.tsql_bool_eq_int(boolean, integer) returns boolean
    language sql immutable as 'select $1 = ($2 <> 0)';
create or replace function public.tsql_bool_ne_int(boolean, integer) returns boolean
    language sql immutable as 'select $1 <> ($2 <> 0)';
create or replace function public.tsql_int_eq_bool(integer, boolean) returns boolean
    language sql immutable as 'select ($1 <> 0) = $2';
create or replace function public.tsql_int_ne_bool(integer, boolean) returns boolean
    language sql immutable as 'select ($1 <> 0) <> $2';

do $$ begin
    create operator public.= (leftarg = boolean, rightarg = integer, function = public.tsql_bool_eq_int);
exception when duplicate_function then null; end $$;
do $$ begin
    create operator public.<> (leftarg = boolean, rightarg = integer, function = public.tsql_bool_ne_int);
exception when duplicate_function then null; end $$;
do $$ begin
    create operator public.= (leftarg = integer, rightarg = boolean, function = public.tsql_int_eq_bool);
exception when duplicate_function then null; end $$;
do $$ begin
    create operator public.<> (leftarg = integer, rightarg = boolean, function = public.tsql_int_ne_bool);
exception when duplicate_function then null; end $$;

-- '+' on strings: '%'+@keyword+'%', (case … end+[NO])
do $$ begin
    create operator public.+ (leftarg = text, rightarg = text, function = pg_catalog.textcat);
exception when duplicate_function then null; end $$;

-- CHARINDEX(needle, haystack): 1-based position, 0 when absent; case-insensitive like the default collation
create or replace function public.charindex(needle text, haystack text) returns integer
    language sql immutable as 'select strpos(lower(haystack), lower(needle))';

-- DATEADD(part, n, date); a date given as the integer 0 means 1900-01-01
create or replace function public.dateadd(part text, n integer, d timestamp) returns timestamp
    language sql immutable as $$
    select d + n * case lower(part)
        when 'yy' then interval '1 year' when 'yyyy' then interval '1 year' when 'year' then interval '1 year'
        when 'q' then interval '3 months' when 'qq' then interval '3 months' when 'quarter' then interval '3 months'
        when 'm' then interval '1 month' when 'mm' then interval '1 month' when 'month' then interval '1 month'
        when 'wk' then interval '1 week' when 'ww' then interval '1 week' when 'week' then interval '1 week'
        when 'hh' then interval '1 hour' when 'hour' then interval '1 hour'
        when 'mi' then interval '1 minute' when 'n' then interval '1 minute' when 'minute' then interval '1 minute'
        when 's' then interval '1 second' when 'ss' then interval '1 second' when 'second' then interval '1 second'
        when 'ms' then interval '1 millisecond' when 'millisecond' then interval '1 millisecond'
        else interval '1 day' end $$;
create or replace function public.dateadd(part text, n integer, d integer) returns timestamp
    language sql immutable as $$ select public.dateadd(part, n, timestamp '1900-01-01' + d * interval '1 day') $$;

-- DATEDIFF(part, a, b): boundaries crossed from a to b
create or replace function public.datediff(part text, a timestamp, b timestamp) returns integer
    language sql immutable as $$
    select case
        when lower(part) in ('yy', 'yyyy', 'year') then extract(year from b)::int - extract(year from a)::int
        when lower(part) in ('m', 'mm', 'month') then (extract(year from b)::int - extract(year from a)::int) * 12
                                                      + extract(month from b)::int - extract(month from a)::int
        when lower(part) in ('hh', 'hour') then (extract(epoch from date_trunc('hour', b) - date_trunc('hour', a)) / 3600)::int
        when lower(part) in ('mi', 'n', 'minute') then (extract(epoch from date_trunc('minute', b) - date_trunc('minute', a)) / 60)::int
        when lower(part) in ('s', 'ss', 'second') then extract(epoch from date_trunc('second', b) - date_trunc('second', a))::int
        else b::date - a::date end $$;
create or replace function public.datediff(part text, a integer, b timestamp) returns integer
    language sql immutable as $$ select public.datediff(part, timestamp '1900-01-01' + a * interval '1 day', b) $$;
create or replace function public.datediff(part text, a timestamp, b integer) returns integer
    language sql immutable as $$ select public.datediff(part, a, timestamp '1900-01-01' + b * interval '1 day') $$;

-- 0/1 written into bit columns (update … set [deleted]=0): let integer → boolean apply in assignments
update pg_catalog.pg_cast set castcontext = 'a'
 where castsource = 'integer'::regtype and casttarget = 'boolean'::regtype and castcontext = 'e';
