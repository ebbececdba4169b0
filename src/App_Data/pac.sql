create table if not exists pac(pid integer primary key, pname text, pabt text, psch text, pinc text, pdur text, pex text, ppic text);
