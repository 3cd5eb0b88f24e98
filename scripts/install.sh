#!/bin/bash
# Installs what the site needs on this machine (run as root): Mono, the FastCGI host, nginx,
# the mail stand-ins (dovecot POP3, aiosmtpd SMTP) and PostgreSQL when it is not already there.
set -e
export DEBIAN_FRONTEND=noninteractive
apt-get update -q
apt-get install -y -q mono-complete mono-fastcgi-server4 nginx-light dovecot-pop3d python3-aiosmtpd postgresql
