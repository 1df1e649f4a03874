# Stand-in for the outside mail server: localhost:587, STARTTLS and AUTH required, only the
# given login accepted; prints each mail it accepts. Usage: smtp_server.py CERT KEY LOGIN PASSWORD
import ssl, sys, threading
from aiosmtpd.controller import Controller
from aiosmtpd.smtp import AuthResult

cert, key, login, password = sys.argv[1:5]
context = ssl.create_default_context(ssl.Purpose.CLIENT_AUTH)
context.load_cert_chain(cert, key)
context.set_ciphers('DEFAULT:@SECLEVEL=0')  # Mono's SmtpClient offers TLS 1.0 only

def authenticate(server, session, envelope, mechanism, data):
    return AuthResult(success=(data.login, data.password) == (login.encode(), password.encode()))

class Printer:
    async def handle_DATA(self, server, session, envelope):
        print(', '.join(envelope.rcpt_tos), envelope.content.decode(), sep='\n', flush=True)
        return '250 OK'

Controller(Printer(), hostname='localhost', port=587, tls_context=context, require_starttls=True,
           auth_required=True, authenticator=authenticate).start()
threading.Event().wait()
